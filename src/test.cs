/*
 * Two handlers that load scenes by build index: OpenTest loads 6 and LoadTest loads 9.
 */
using UnityEngine;

public class test : MonoBehaviour
{

    public test()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    public  void OpenTest()
    {
        // Application.LoadLevel replaces the current scene, so nothing in it survives unless it is
        // kept across scene loads.
        Application.LoadLevel(6);

    }
    public void LoadTest()
    {
        Application.LoadLevel(9);
    }

}
