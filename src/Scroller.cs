/*
 * Shows one of three ScrolObjects at a time, with Add and Remove stepping through them in a loop.
 * The Open methods send a grid-size message to the object named "ManagerDriveLine" and record the
 * chosen size in static flags.
 */
using UnityEngine;

public class Scroller : MonoBehaviour
{

    public GameObject[] ScrolObjects;
    private int Scroll = 0;
    public static bool on3x3;
    public static bool on4x4;
    public static bool on5x5;


    /// <summary>
    /// Wraps forward, so 2 becomes 0; Remove wraps back from 0 to 2.
    /// </summary>
    public void Add()
    {
        Scroll = Scroll + 1;
        if (Scroll > 2)
        {
            Scroll = 0;
        }
    }

    public void Remove()
    {
        Scroll = Scroll - 1;
        if (Scroll < 0)
        {
            Scroll = 2;
        }
    }

    // Update is called once per frame
    void Update ()
    {
        // Runs every frame, so ScrolObjects needs at least three entries, and any other change to
        // their active state is undone on the next frame.
        if (Scroll == 0)
        {
            ScrolObjects[0].SetActive(true);
            ScrolObjects[1].SetActive(false);
            ScrolObjects[2].SetActive(false);
        }
        if (Scroll == 1)
        {
            ScrolObjects[0].SetActive(false);
            ScrolObjects[1].SetActive(true);
            ScrolObjects[2].SetActive(false);
        }
        if (Scroll == 2)
        {
            ScrolObjects[0].SetActive(false);
            ScrolObjects[1].SetActive(false);
            ScrolObjects[2].SetActive(true);
        }
        
	}


    public void OpenTri()
    {
        Debug.Log("Ideli");
        GameObject.Find("ManagerDriveLine").SendMessage("Open3x3");
        // The flags are static, so they are shared by every instance, and exactly one is true
        // after any Open call.
        on3x3 = true;
        on4x4 = false;
        on5x5 = false;
    }

    public void OpenCetri()
    {
        Debug.Log("Ideli");
        GameObject.Find("ManagerDriveLine").SendMessage("Open4x4");
        on3x3 = false;
        on4x4 = true;
        on5x5 = false;
    }

    public void OpenPet()
    {
        Debug.Log("Ideli");
        GameObject.Find("ManagerDriveLine").SendMessage("Open5x5");
        on3x3 = false;
        on4x4 = false;
        on5x5 = true;
    }
}
