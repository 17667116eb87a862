/*
 * Pans this object along x by touch drag. Each frame it eases toward a target x, and after five
 * seconds without a press it glides to a target Transform instead. Update eases first, then
 * SwipeMouseUp reads the first touch and sets cameraTarget_X from the drag distance. While CanMove
 * is false, BackToCentar resets the drag state and moves toward target. The static CanClick is
 * cleared while a finger moves and set again when it lifts, and CanMove turns true on touch start
 * or any press.
 */
using UnityEngine;

public class Swipe4 : MonoBehaviour
{

    public float minSwipeLength = 2f;
    public enum Swipe1
    { None, Up, Down, Left, Right };
    public static Swipe1 swipeDirection;
    private float fingerStart;
    private float fingerEnd;
    private float CurrentSwipe;
    public Transform target;

    private float cameraTarget_X;
    private float cameraTarget_Last_X;
    private float fingerStart_X;
    private float tmp_X;
    private float dragFraction;
    private float kolikoEkranaJeScenaSiroka = 1.2f;
    private float kolikoWPJeScenaSiroka = 22f;
    public static float Razlika;
    private bool phaseDrag = false;
    private float Timer;
    public static bool CanClick;
    public static bool CanMove;


    // Use this for initialization
    void Start()
    {
        cameraTarget_X = transform.position.x;
        cameraTarget_Last_X = cameraTarget_X;
        tmp_X = 0f;
    }

    // Update is called once per frame
    void Update()
    {


        // Each frame closes 3% of the gap to cameraTarget_X, with no deltaTime, so the speed
        // depends on frame rate: at x 0 with target 10, x becomes 0.3, then about 0.597.
        tmp_X = transform.position.x - (transform.position.x - cameraTarget_X) * 0.03f;
        transform.position = new Vector3(tmp_X, transform.position.y, transform.position.z);

        SwipeMouseUp();

        if (CanMove == false)
        {
            BackToCentar();
        }

        // A finger held down keeps resetting the timer, so the glide back starts only after 5
        // seconds without one.
        if (Input.GetMouseButton(0) == false)
        {
            Timer += Time.deltaTime;

            if (Timer > 5)
            {
                CanMove = false;
                // Zeroing the timer makes the next idle period count from zero again.
                Timer = 0;
            }

        }
        else
        {
            Timer = 0;
            CanMove = true;
        }
        // The clamp runs after SwipeMouseUp and BackToCentar, so the easing at the top of the next
        // Update always sees a target within ±24, even if a drag just set one beyond it.
        cameraTarget_X = Mathf.Clamp(cameraTarget_X, -24f, 24f);
    }

    void BackToCentar()
    {
        cameraTarget_X = transform.position.x;
        // The target and drag start follow the current position, so no stale drag point is kept
        // while gliding.
        cameraTarget_Last_X = transform.position.x;
        tmp_X = 0f;
        fingerStart_X = 0f;
        phaseDrag = false;

        float speed = 20.0f;
        // Moves at most 20 units per second, about 0.333 units at 60 fps, and stops exactly on
        // target.position.
        float Dist = Time.deltaTime * speed;
        transform.position = Vector3.MoveTowards(transform.position, target.position, Dist);
    }


    public void SwipeMouseUp()
    {
        if (Input.touches.Length > 0)
        {
            // Only the first touch drives panning, and the x positions below come from
            // Input.mousePosition rather than from t.position.
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                CanMove = true;
                cameraTarget_Last_X = transform.position.x;
                tmp_X = 0f;
                fingerStart_X = Input.mousePosition.x;
            }
            if (t.phase == TouchPhase.Moved)
            {
                CanClick = false;
                fingerEnd = UnityEngine.Input.mousePosition.x;
                // The offset is measured from the touch start, but the target is then set relative
                // to the current position, not the position at touch start.
                CurrentSwipe = fingerEnd - fingerStart_X;
                float dist = Mathf.Abs(CurrentSwipe);
                // Make sure it was a legit swipe, not a tap
                if (dist < minSwipeLength)
                {
                    // A drag shorter than 2 pixels returns before the target changes, so the
                    // previous target stays.
                    swipeDirection = Swipe1.None;
                    return;
                }

                if (CurrentSwipe < 0)
                {
                    // Both branches use the same formula, and the sign of dragFraction sets the
                    // direction. Each screen width of drag moves the target 22 × 1.2 = 26.4 units,
                    // so dragging left by half the screen puts the target 13.2 units lower in x.
                    dragFraction = (fingerStart_X - fingerEnd) / Screen.width;
                    cameraTarget_X = transform.position.x - kolikoWPJeScenaSiroka * kolikoEkranaJeScenaSiroka * dragFraction;
                }
                else if (CurrentSwipe > 0)
                {
                    dragFraction = (fingerStart_X - fingerEnd) / Screen.width;
                    cameraTarget_X = transform.position.x - kolikoWPJeScenaSiroka * kolikoEkranaJeScenaSiroka * dragFraction;
                }
            }

            if (t.phase != TouchPhase.Moved)
            {
                swipeDirection = Swipe1.None;
            }
            if (t.phase == TouchPhase.Stationary)
            {
                swipeDirection = Swipe1.None;
                // A finger held still makes the target the current position, so the easing stops
                // instead of carrying on with the last drag.
                cameraTarget_X = transform.position.x;
            }
            if (t.phase == TouchPhase.Ended)
            {
                CanClick = true;
                swipeDirection = Swipe1.None;
                // On release the target is pulled in to ±18, tighter than the ±24 clamp in Update;
                // for example, -21 becomes -18.
                if (cameraTarget_X < -18f)
                {
                    cameraTarget_X = -18f;
                }
                if (cameraTarget_X > 18f)
                {
                    cameraTarget_X = 18f;
                }
            }

        }
    }
}
