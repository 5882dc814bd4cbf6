/*
 * After countdown seconds of steady gaze, loads scene "Home 2" through tocar; looking away resets
 * the timer to 2.3 seconds and clears flag.
 */
using Tobii.Gaming;
using UnityEngine.SceneManagement;
using UnityEngine;

[RequireComponent (typeof(GazeAware))]
public class nao : MonoBehaviour {
    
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

            countdown -= Time.deltaTime;
            if (countdown <= 0)
            {
                flag = 1;
                tocar();
            }
        
		
        }
        else
        { countdown = 2.3f;
            flag = 0;
        }
        
    }

    private void tocar()
    {
        // tocar runs only right after flag is set to 1, so the load happens as soon as the timer
        // expires.
        if (flag == 1)
        {
            SceneManager.LoadScene("Home 2");

        }
    }
}
