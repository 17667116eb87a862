/*
 * Pans the camera horizontally by easing its x toward a target value that rightward mouse drags
 * set. CameraMove stores the press position and the x at that moment. While the button is held, it
 * sets CameraTarget from how far the mouse has moved, as a fraction of the screen. Update then
 * closes part of the remaining gap every frame.
 */
using UnityEngine;

public class zoomin2 : MonoBehaviour
{
    public Transform target;
    public float dragSpeed = 2;
    private Vector3 dragOrigin;
    public static bool cameraDragging = true;

    public float outerLeft;
    public float outerRight;
    private float Timer;
    public static bool canClick = false;
    private float VelocityMove;
    private float CameraTarget;
    private float CameraTargetLast;
    private float Razlika;

    void Awake()
    {
        // The target starts at the current x, so the camera stays where it is until a drag changes
        // the target.
        CameraTarget = transform.position.x;
    }

    void Update()
    {
        Razlika = transform.position.x - CameraTarget;
        // This closes 4% of the gap each frame, not each second: at x 10 with target 0, x becomes
        // 9.6, then 9.216.
        transform.position = new Vector3(transform.position.x - Razlika*0.04f, transform.position.y, transform.position.z);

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
                // The target is measured from where the drag began, so each frame replaces it
                // rather than adding to it.
                CameraTargetLast = transform.position.x;
                return;
            }

            if (!Input.GetMouseButton(0)) return;

            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
            // For example, a drag of a quarter of the screen with dragSpeed 2 gives move.x 0.5.
            Vector3 move = new Vector3(pos.x*dragSpeed, 0, 0);
            if (move.x > 0)
            {
                if (transform.position.x <outerRight)
                {
                    // The target lies move.x ahead of the x at the press. It is only updated for
                    // rightward drags while x is below outerRight.
                    CameraTarget = CameraTargetLast + move.x;
                    Debug.Log(pos.x);
                }
            }
        }
    }
}
