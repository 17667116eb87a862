/*
 * Pans this object horizontally with touch swipes, using the same scheme as Swipe12 but with
 * wider, uneven limits and its own Swiper enum. Update eases x toward CameraTarget by 4% of the
 * gap per frame and clamps it to -38..34.7. Five seconds with no press hand control to
 * BackTOCentar, which moves toward target, sets CameraTarget to -2.93, and lets following resume
 * after 1.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class Swipe2 : MonoBehaviour
{
    public float minSwipeLength = 2f;

    public Transform target;

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;

    public Vector3 RefVel;
    private bool right;
    public static Swiper swipeDirection;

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

    }


    void Update()
    {
       Razlika = transform.position.x - CameraTarget;
       // Example: with the object at -10 and CameraTarget -20, Razlika is 10 and easedX is -10.4,
       // so the object moves 0.4 toward the target this frame.
       float easedX = transform.position.x - Razlika * 0.04f;

        if (!stop)
            transform.position = new Vector3(Mathf.Clamp(easedX, -38f, 34.7f), transform.position.y, transform.position.z);

        if (!Input.GetMouseButton(0))
        { 
            Timer += Time.deltaTime;
            if (Timer > 5) { stop = true;}
        }
        else{ Timer = 0;}

        
        // A new press gets through even while stop is set, and the Began branch of SwipeMouseUp
        // clears stop.
        if (!stop || Input.GetMouseButtonDown(0))
        { SwipeMouseUp(); }
        else { BackTOCentar();}
        


    }

    void BackTOCentar()
    {
        // This runs on every stopped frame, and each call starts another Backk, so the first one
        // to finish clears stop.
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

        if (Input.touches.Length > 0)
        {
            // Pixels are divided by 480 × 35 / Screen.width. On a 480-pixel-wide screen, a
            // 350-pixel drag moves the target 10 units.
            compRes = (480f / Screen.width) * 35f;
            
            Touch t = Input.GetTouch(0);
            
            if (t.phase == TouchPhase.Began)
            {

                stop = false;
                firstPressPos = new Vector2(t.position.x, t.position.y);
                // The target is rebuilt from the press point on each Moved frame, anchored to
                // CameraTargetLast, so drag steps are not added up.
                CameraTargetLast = CameraTarget;
            }
            if (t.phase == TouchPhase.Moved)
            {


                secondPressPos = new Vector2(t.position.x, t.position.y);
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x,
                        secondPressPos.y - firstPressPos.y);

                // Drags under minSwipeLength pixels leave CameraTarget unchanged.
                if (currentSwipe.magnitude < minSwipeLength)
                {
                    swipeDirection = Swiper.None;
                    return;
                }

                currentSwipe.Normalize();

                // Only the horizontal sign chooses the direction, and a purely vertical drag
                // leaves the target unchanged.
                if (currentSwipe.x < 0)
                {
                    float result = firstPressPos.x - secondPressPos.x;
                    CameraTarget = CameraTargetLast - result / compRes;
                    swipeDirection = Swiper.Left;
                    return;
                }
                else if (currentSwipe.x > 0)
                {
                    float result = secondPressPos.x - firstPressPos.x;
                    CameraTarget = CameraTargetLast + result / compRes;
                    swipeDirection = Swiper.Right;
                    return;
                }

            }
            if (t.phase != TouchPhase.Moved)
            {
                smoothTime = 0f;
                swipeDirection = Swiper.None;

            }
            if (t.phase == TouchPhase.Stationary)
            {
                swipeDirection = Swiper.None;
            }
            if (t.phase == TouchPhase.Ended)
            {
                swipeDirection = Swiper.None;
                // The end-of-touch limits of 32 and -34 are tighter than the -38..34.7 position
                // clamp, so a release past them makes the object drift back inside.
                if(CameraTarget > 32)
                {
                    CameraTarget = 32;
                }
                if(CameraTarget < -34)
                {
                    CameraTarget = -34;
                }
            }
        }

        else
        {
            smoothTime = 0f;
            swipeDirection = Swiper.None;

        }

       

    }

}
