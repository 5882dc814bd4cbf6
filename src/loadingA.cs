/*
 * Drives this object's Animator from the public nomecarrega each frame: 1 sets the integer
 * parameter condicao to 1, 0 sets it to 0, and any other value leaves it as it was.
 */
using Tobii.Gaming;
using UnityEngine.SceneManagement;
using UnityEngine;

[RequireComponent(typeof(GazeAware))]
public class loadingA : MonoBehaviour
{

    private GazeAware _gazeAware;
    

    private Animator Carregar;

    public GameObject carrega;

    public int nomecarrega;

    public int flag=0;



    // Use this for initialization
    void Start() {
        _gazeAware = GetComponent<GazeAware>();
        Carregar = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update() {
        if (nomecarrega == 1)
        {
            flag = 1;
            anima();
            Debug.Log("Olhando!!! ");
        }
        if (nomecarrega == 0)
        {
            Carregar.SetInteger("condicao", 0);
            Debug.Log("Sem olhar! ");
        }
    }

    void anima()
    {
        if (flag == 1)
        {
            // anima is called only right after flag is set to 1, so this runs whenever nomecarrega
            // is 1.
            Carregar.SetInteger("condicao", 1);
        }
    }
}
