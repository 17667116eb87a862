/*
 * Scrolls an object sideways against the drag direction, with the main camera following 10% of the
 * gap per frame, and turns short taps into raycast clicks on doors and a chest. It uses stronger
 * drag scaling and slower decay than cam_scroll2 and checks no panels. After release, the object
 * snaps inside ±30, and after about 5 seconds idle it jumps back to a fixed centre.
 */
using UnityEngine;

public class cam_scroll3 : MonoBehaviour
{
    private Vector3 firstClick;
    private Vector3 pos;
    private float tmp_X, tmp_axis, Timer;
    float kolikoWPJeScenaSiroka = 32f;
    float Scena_ZonaIvice = 30f;

    void Update()
    {
        pos = Camera.main.transform.position;
        // The camera closes 10% of the gap to the object's x each frame. With the camera at 0 and
        // the object at 10, the camera moves to 1.
        pos.x = pos.x - ((pos.x - transform.position.x) * 0.1f);
        Camera.main.transform.position = pos; 

        if (Input.GetMouseButtonDown(0))
        {
            tmp_X = 0;
            firstClick = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            // Mouse movement is scaled by 0.15. Still frames and released frames keep 85% of the
            // speed, so 1 becomes 0.85, then about 0.72, and so on.
            tmp_axis = Input.GetAxis("Mouse X") * 0.15f;
            if (tmp_axis != 0)
            {
                tmp_X = tmp_axis;
            }
            else
            {
                tmp_X = tmp_X * 0.85f;
            }
        }
        else
        {
            tmp_X = tmp_X * 0.85f;
        }

        // The translation is negated, so dragging right moves the object left. It is then clamped
        // to ±32.
        transform.Translate(-tmp_X, 0, 0);
        pos = transform.position;
        pos.x = Mathf.Clamp(transform.position.x, -kolikoWPJeScenaSiroka, kolikoWPJeScenaSiroka);
        transform.position = pos;



        if (Input.GetMouseButtonUp(0))
        {
            if (Mathf.Abs(firstClick.x - Input.mousePosition.x) < 4f)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    string hitName = hit.transform.name;
                    // Taps on vrata-wc and vrata1 call room changes on Managers.Room. LivingChest
                    // is found by name and sent Otvori with an empty string.
                    if (hitName.Equals("vrata-wc"))
                    {
                        Managers.Room.goToWC();
                    }
                    if (hitName.Equals("vrata1"))
                    {
                        Managers.Room.goToBedRoom();
                    }
                    if (hitName.Equals("LivingChest"))
                    {
                        GameObject.Find("LivingChest").SendMessage("Otvori", string.Empty);
                    }
                }
            }
        }

        if (!Input.GetMouseButton(0))
        {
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
                // Past the right edge, Timer gains an extra frame delta, so the return fires after
                // about 2.5 seconds there instead of 5.
                Timer += Time.deltaTime;
            }

            Timer += Time.deltaTime;
            if (Timer > 5f)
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
        Debug.Log(tmp_X);
        float step = 20 * Time.deltaTime;
        // The fixed position overwrites y and z too. tmp_X is only logged, so any remaining glide
        // continues from the new position.
        transform.position = new Vector3(-0.05000051f, 22.2f, -5.40004f);
        
    }
}
