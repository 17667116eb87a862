/*
 * Pans the attached camera horizontally with mouse drags, and moves it back to target once the
 * primary button has stayed up for more than three seconds. Update runs the idle timer and the
 * return step, then calls CameraMove. CameraMove records where the press began and, only when the
 * button is released, shifts x by the dragged screen fraction within outerLeft and outerRight.
 */
using UnityEngine;

public class zoomin1 : MonoBehaviour
{
    public Transform target;
    public float dragSpeed = 2;
    private Vector3 dragOrigin;
    public static bool cameraDragging = true;

    public float outerLeft;
    public float outerRight;
    private float Timer;
    public static bool canClick = false;

    void Awake()
    {
    }

    void Update()
    {
        if (!Input.GetMouseButton(0))
        {
            // This counts the seconds the button stays up, and any press resets it, so the return
            // only starts after 3 s without a break.
            Timer += Time.deltaTime;
            if (Timer > 3)
                BackTOCentar();
        }
        else
        {
            Timer = 0;
        }

        CameraMove();
    }
    void BackTOCentar()
    {
        float step = 20 * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
    }
    void CameraMove()
    {
        Vector2 MousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // The edge zones are the outer fifth of each side: on a 1000-pixel-wide screen, that is x
        // below 200 or above 800.
        float Left = Screen.width * 0.2f;
        float Right = Screen.width - Screen.width * 0.2f;
        if (MousePos.x < Left)
        {
            cameraDragging = true;
        }
        else if (MousePos.x > Right)
        {
            cameraDragging = true;
        }


        if (cameraDragging)
        {
            // Save the origin of the drag on mouse down.
            if (Input.GetMouseButtonDown(0))
            {
                dragOrigin = Input.mousePosition;
                return;
            }

            // Frames where the button is held still compute the offset, but the position only
            // changes in the frame where the button is released.
            if (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0)) return;

            // With a full-screen camera, a 400-pixel drag on a 1000-pixel screen gives pos.x 0.4,
            // and dragSpeed 2 turns that into move.x 0.8.
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
            Vector3 move = new Vector3(pos.x * dragSpeed, 0, 0);

            if (Input.GetMouseButtonUp(0))
            {
                if (move.x > 0)
                {
                    if (transform.position.x < outerRight)
                    {
                        transform.Translate(move, Space.World);
                    }
                }
                else
                {
                    if (transform.position.x > outerLeft)
                    {
                        transform.Translate(move, Space.World);
                    }
                }
            }
        }
    }
}
