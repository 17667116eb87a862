/*
 * Scrolls an object sideways with mouse or touch drags, keeps the main camera following it, and
 * turns short taps into raycast clicks on named scene objects. Awake picks horizontal limits from
 * the camera aspect. Update applies drag velocity with decay and clamps it, handles taps on
 * release, and snaps back inside the edge zone. After 1.5 seconds without a press, it calls
 * BackToCentar. Scrolling and taps are blocked while various panels on Managers.Room or
 * Managers.Level are active.
 */
using UnityEngine;

public class cam_scroll2 : MonoBehaviour
{
    private Vector3 firstClick;
    private Vector3 pos;
    private float tmp_X, tmp_axis, Timer;

    /// <summary>
    /// kolikoWPJeScenaSiroka is the hard clamp while scrolling. Scena_ZonaIvice is the tighter
    /// limit the object is snapped back to once the press ends.
    /// </summary>
    float kolikoWPJeScenaSiroka = 7.4f;
    float Scena_ZonaIvice = 6.7f;



    void Awake()
    {
        // Camera.main.aspect is width divided by height, so portrait screens give values below 1.
        // For example, 1080x1920 gives 0.5625 and takes this branch.
        if (Camera.main.aspect < 0.58f)
        {
            kolikoWPJeScenaSiroka = 7.4f;
            Scena_ZonaIvice = 6.7f;
            Debug.Log("19:16");
        }

        else if (Camera.main.aspect < 0.64f && Camera.main.aspect > 0.58f)
        {
            kolikoWPJeScenaSiroka = 7.4f;
            Scena_ZonaIvice = 6.7f;
            Debug.Log("10:16");
        }

        else if (Camera.main.aspect > 0.72f)
        {
            // Only aspects above 0.72 get the narrower limits of 5 and 4.1. Values from 0.64 to
            // 0.72, or exactly 0.58, fall through and keep the defaults of 7.4 and 6.7.
            Debug.Log("4:3");
            kolikoWPJeScenaSiroka = 5f;
            Scena_ZonaIvice = 4.1f;
        }


    }

    public void Start()
    {
       


    }

    void Update()
    {
        pos = Camera.main.transform.position;
        // The camera eases toward the negative of the object's x. With the camera at 0 and the
        // object at 2, the camera moves to -0.1 this frame, so the two move in opposite
        // directions.
        pos.x = pos.x - ((pos.x + transform.position.x) * 0.05f);
        Camera.main.transform.position = pos;

        if (Input.GetMouseButtonDown(0))
        {
            tmp_X = 0;
            firstClick = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            // While the button is held, tmp_X follows mouse movement scaled by 0.05. Still frames
            // halve it, and after release it keeps halving, giving a short glide of 0.2, 0.1, 0.05
            // and so on.
            tmp_axis = Input.GetAxis("Mouse X") * 0.05f;
            if (tmp_axis != 0)
            {
                tmp_X = tmp_axis;
            }
            else
            {
                tmp_X = tmp_X * 0.5f;
            }
        }
        else
        {
            tmp_X = tmp_X * 0.5f;
        }

        // Scrolling is skipped while Play.NeSwipe is true or while QuitPanel or InterStitial is
        // active, but the tap handling and edge snapping below still run.
        if (!Play.NeSwipe && Managers.Room.QuitPanel.activeInHierarchy == false && Managers.Room.InterStitial.activeInHierarchy == false)
        {
            transform.Translate(tmp_X, 0, 0);
            pos = transform.position;
            pos.x = Mathf.Clamp(transform.position.x, -kolikoWPJeScenaSiroka, kolikoWPJeScenaSiroka);
            transform.position = pos;

        }

        if (Input.GetMouseButtonUp(0))
        {
            // A release within 4 pixels horizontally of the press counts as a tap. Vertical
            // movement is not checked.
            if (Mathf.Abs(firstClick.x - Input.mousePosition.x) < 4f)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Physics.Raycast hits only 3D colliders, and the name of the nearest hit object
                // chooses the action.
                if (Physics.Raycast(ray, out hit))
                {
                    string hitName = hit.transform.name;
                    // Each tap target repeats the same list of panel checks. fotelja1 is the only
                    // one that also requires InterStitial to be inactive.
                    if (hitName.Equals("kuca_2") &&
                        Managers.Room.SettingsSoba.activeInHierarchy == false && Ui.OpenPanel == false && Managers.Level.levelUpCanvas.activeInHierarchy == false
                            && Managers.Room.QuitPanel.activeInHierarchy == false && Managers.Room.NapitakSpavanje.activeInHierarchy == false && Managers.Room.NapitakSpavanjePanel.activeInHierarchy == false &&
                            Managers.Room.Pare1Panel.activeInHierarchy == false && Managers.Room.Pare2Panel.activeInHierarchy == false &&
                            Managers.Room.Pare21Panel.activeInHierarchy == false && Managers.Room.Pare3Panel.activeInHierarchy == false )
                    {
                        Managers.Room.goToKitchen();
                    }

                    if (hitName.Equals("Chest2") &&
                        Managers.Room.SettingsSoba.activeInHierarchy == false && Ui.OpenPanel == false && Managers.Level.levelUpCanvas.activeInHierarchy == false &&
                             Managers.Room.QuitPanel.activeInHierarchy == false && Managers.Room.NapitakSpavanje.activeInHierarchy == false && Managers.Room.NapitakSpavanjePanel.activeInHierarchy == false &&
                            Managers.Room.Pare1Panel.activeInHierarchy == false && Managers.Room.Pare2Panel.activeInHierarchy == false &&
                            Managers.Room.Pare21Panel.activeInHierarchy == false && Managers.Room.Pare3Panel.activeInHierarchy == false)
                    {
                        // GameObject.Find returns null when no active object is named Chest1, and
                        // SendMessage then throws. Otherwise, Otvori on Chest1 receives the string
                        // argument.
                        GameObject.Find("Chest1").SendMessage("Otvori", "pokloin");

                    }


                    if (hitName.Equals("fotelja1") && 
                        Managers.Room.SettingsSoba.activeInHierarchy == false && Ui.OpenPanel == false && Managers.Room.InterStitial.activeInHierarchy == false && Managers.Level.levelUpCanvas.activeInHierarchy == false
                             && Managers.Room.QuitPanel.activeInHierarchy == false && Managers.Room.NapitakSpavanje.activeInHierarchy == false && Managers.Room.NapitakSpavanjePanel.activeInHierarchy == false &&
                            Managers.Room.Pare1Panel.activeInHierarchy == false && Managers.Room.Pare2Panel.activeInHierarchy == false &&
                            Managers.Room.Pare21Panel.activeInHierarchy == false && Managers.Room.Pare3Panel.activeInHierarchy == false)
                    {
                        // Loads the scene at build index 13, replacing the current scene.
                        Application.LoadLevel(13);
                    }

                   



                }
            }
        }
        if (!Input.GetMouseButton(0))
        {
            // After release, an object past ±Scena_ZonaIvice snaps straight to the edge. It can
            // pass the edge during a drag but cannot rest there.
            if (transform.position.x < -Scena_ZonaIvice)
            {
                pos = transform.position;
                pos.x = -Scena_ZonaIvice;
                transform.position = pos;
            }
            if (transform.position.x > Scena_ZonaIvice)
            {
                pos = transform.position;
                pos.x = Scena_ZonaIvice;
                transform.position = pos;
            }
            Timer += Time.deltaTime;
            // Timer counts only frames without a press. It triggers 1.5 seconds after release and
            // then resets, so BackToCentar repeats every 1.5 seconds while idle.
            if (Timer > 1.5f)
            {
                BackToCentar();
                Timer = 0;
            }
        }
        else
        {
            Timer = 0;
        }
    }



    void BackToCentar()
    {
        tmp_X = 0;
        float step = 20 * Time.deltaTime;
        // Jumps to a fixed world position, overwriting y and z as well, and clears tmp_X so no
        // glide continues afterward.
        transform.position = new Vector3(-0.05f, 22.2f, -5.40004f);

    }


}
