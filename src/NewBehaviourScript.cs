/*
 * Debug panel drawn with immediate-mode GUI. Its three buttons quit the application, play a named
 * state on ani, and scale sp to 1.5 on every axis.
 */
using UnityEngine;

using DG.Tweening;
using ICSharpCode.SharpZipLib.Zip;


public class NewBehaviourScript : MonoBehaviour {


    public Animator ani;
    public GameObject sp;
    public int a;


    // Use this for initialization
    void Start()
    {

    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 100), "Click1"))
        {
            Application.Quit();
        }
        if (GUI.Button(new Rect(100, 200, 100, 100), "Click2"))
        {
            ani.Play("CardPattern_Null_4");
        }
        // Has the same caption as the button above, so only its Rect tells them apart.
        if (GUI.Button(new Rect(100, 300, 100, 100), "Click2"))
        {
            sp.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }
    }

}
