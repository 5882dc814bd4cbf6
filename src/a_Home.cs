/*
 * After countdown seconds of unbroken gaze, plays this object's AudioSource and loads scene "Home
 * 3"; looking away resets the timer to 2.3 seconds.
 */
using Tobii.Gaming;
using UnityEngine.SceneManagement;
using UnityEngine;

[RequireComponent (typeof(GazeAware))]
public class a_Home : MonoBehaviour {
    
    int flag = 0;
    private GazeAware _gazeAware;

    public float speed;
    

    public float countdown;

    // Use this for initialization
    void Start ()
    {
        _gazeAware = GetComponent<GazeAware>();
    }
	
	// Update is called once per frame
	void Update () {
        if (_gazeAware.HasGazeFocus)
        {
            // Counts real seconds: at 60 fps each frame subtracts about 0.0167, so 2.3 s takes
            // roughly 138 frames.
            countdown -= Time.deltaTime;
            if (countdown <= 0)
            {

                flag = 1;


            }
        }
        else
            countdown = 2.3f;

        if (flag == 1)
        {
            GetComponent<AudioSource>().Play();

            SceneManager.LoadScene("Home 3");

        }

    }
}
