/*
 * Pans this object horizontally with touch swipes and eases it toward a target x. SwipeMouseUp
 * turns the first touch's drag distance into CameraTarget, and Update moves the object 4% of the
 * remaining gap per frame, clamped to -22..22. After five seconds with no press, stop is set,
 * BackTOCentar moves the object toward target and resets CameraTarget to -2.93, and Backk clears
 * stop after 1.3 seconds. Razlika and swipeDirection are static, so every instance shares them.
 */
using UnityEngine;
using System.Collections;

public class Swipe12 : MonoBehaviour
{
    public float minSwipeLength = 2f;

    public Transform target;

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;

    public Vector3 RefVel;
    private bool right;
    public static Swipe swipeDirection;

    private float smoothTime, BRzina, EkranVel, Result, CameraTarget, CameraTargetLast, Centar, Timer, compRes;
    private bool stop;
    public static float Razlika; 

    void Awake()
    {
        CameraTarget = transform.position.x;
        CameraTargetLast = transform.position.x;
        Centar = -3.93f;
        stop = false;

    }

    void Start()
    {
        EkranVel = Screen.width * 0.5f;
        Debug.Log(EkranVel);

    }


    void Update()
    {
        Razlika = transform.position.x - CameraTarget;
        // Example: with the object at x 10 and CameraTarget 0, Razlika is 10 and easedX is 9.6.
        // The gap shrinks by 4% each frame, so the speed of the easing depends on the frame rate.
        float easedX = transform.position.x - Razlika * 0.04f;

        if (!stop)
        transform.position = new Vector3(Mathf.Clamp(easedX, -22f, 22f), transform.position.y, transform.position.z);

        // With Unity's default touch-to-mouse simulation, a finger held on the screen counts as
        // mouse button 0 and keeps Timer at zero.
        if (!Input.GetMouseButton(0))
        {
            Timer += Time.deltaTime;
            if (Timer > 5) { stop = true; }
        }
        else { Timer = 0; }


        // While stop is set, a new press still reaches SwipeMouseUp, whose Began branch clears
        // stop. Without a press, BackTOCentar runs every frame.
        if (!stop || Input.GetMouseButtonDown(0))
        { SwipeMouseUp(); }
        else { BackTOCentar(); }



    }

    void BackTOCentar()
    {
        // Each frame in this state starts another Backk, so several can be pending at once, and
        // the first one to finish clears stop.
        stop = true;
        float step = 20 * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        CameraTarget = -2.93f;
        StartCoroutine("Backk");
    }


    IEnumerator Backk()
    {
        yield return new WaitForSeconds(1.3f);
        stop = false;

    }


    public void SwipeMouseUp()
    {

        if (Input.touches.Length > 0 )
        {
            // compRes converts pixels into world units. On a 480-pixel-wide screen it is 35, so a
            // 350-pixel swipe moves the target 10 units. On a 1080-pixel-wide screen it is about
            // 15.6, so the same swipe moves it about 22.5 units.
            compRes = (480f / Screen.width) * 35f;

            Touch t = Input.GetTouch(0);

            if (t.phase == TouchPhase.Began)
            {

                stop = false;
                firstPressPos = new Vector2(t.position.x, t.position.y);
                // CameraTargetLast anchors the gesture, so each Moved frame recomputes the target
                // from the press point instead of adding up per-frame steps.
                CameraTargetLast = CameraTarget;
            }
            if (t.phase == TouchPhase.Moved)
            {

                secondPressPos = new Vector2(t.position.x, t.position.y);
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x,
                        secondPressPos.y - firstPressPos.y);

                // A drag shorter than minSwipeLength, 2 pixels by default, counts as no swipe and
                // leaves CameraTarget unchanged.
                if (currentSwipe.magnitude < minSwipeLength)
                {
                    swipeDirection = Swipe.None;
                    return;
                }

                currentSwipe.Normalize();

                // Only the sign of x matters after normalizing. Vertical motion counts toward the
                // length check but not toward the target, and a drag with x exactly 0 changes
                // nothing.
                if (currentSwipe.x < 0)
                {
                    float result = firstPressPos.x - secondPressPos.x;
                    CameraTarget = CameraTargetLast - result / compRes;
                    swipeDirection = Swipe.Left;
                    return;
                }
                else if (currentSwipe.x > 0)
                {
                    float result = secondPressPos.x - firstPressPos.x;
                    CameraTarget = CameraTargetLast + result / compRes;
                    swipeDirection = Swipe.Right;
                    return;
                }

            }
            if (t.phase != TouchPhase.Moved)
            {
                smoothTime = 0f;
                swipeDirection = Swipe.None;

            }
            if (t.phase == TouchPhase.Stationary)
            {
                swipeDirection = Swipe.None;
            }
            if (t.phase == TouchPhase.Ended)
            {
                swipeDirection = Swipe.None;
                // The ±20 limit is applied only when the touch ends. During a drag, CameraTarget
                // can go further, while the ±22 position clamp in Update still holds the object.
                if (CameraTarget > 20)
                {
                    CameraTarget = 20;
                }
                if (CameraTarget < -20)
                {
                    CameraTarget = -20;
                }
            }
        }

        else
        {
            smoothTime = 0f;
            swipeDirection = Swipe.None;

        }



    }

}
