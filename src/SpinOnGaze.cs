/*
 * Spins this object one degree about its local z axis each frame it holds gaze focus, so speed
 * follows frame rate.
 */
using Tobii.Gaming;
using UnityEngine;

[RequireComponent(typeof(GazeAware))]
public class SpinOnGaze : MonoBehaviour
{
    private GazeAware _gazeAware;

    void Start ()
    {
        _gazeAware = GetComponent<GazeAware>();    
        
    }

	void Update ()
	{
        if (_gazeAware.HasGazeFocus)
        {
            transform.Rotate(Vector3.forward);
        }
	}
}
