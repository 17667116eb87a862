using UnityEngine;

/// <summary>
/// Mouse-driven horizontal drag: one screen width of drag moves the target 30 units, and after 5
/// idle seconds the camera glides back to target.
/// </summary>
public class cam_scroll1 : MonoBehaviour
{
    public float minSwipeLength = 2f;
 
    private Vector2 fingerStart;
    private Vector2 fingerEnd;
    public Transform target;

    private float cameraTarget_X;
    private float cameraTarget_Last_X;
    private float fingerStart_X;
    private float tmp_X;
    private float dragFraction;


    private float kolikoEkranaJeScenaSiroka = 1f;
    private float kolikoWPJeScenaSiroka = 30f;
    public static float Razlika;
    private bool phaseDrag = false;
    private float Timer;
    public static bool CanClick;
    private bool CanMove;
    // Use this for initialization
    void Start()
    {
        // Starts true so that clicks work before any drag has happened.
        CanClick = true;
        cameraTarget_X = transform.position.x;
        cameraTarget_Last_X = cameraTarget_X;
        tmp_X = 0f;
        phaseDrag = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Easing and swiping run only while CanMove is true (a press starts a swipe at once);
        // otherwise the camera moves toward target at 20 units per second.
        if (CanMove == true)
        {
            tmp_X = transform.position.x - (transform.position.x - cameraTarget_X) * 0.03f;
            transform.position = new Vector3(tmp_X, transform.position.y, transform.position.z);

        }

        if (CanMove == true || Input.GetMouseButtonDown(0))
        {
            Swipe();
            
        }
        else
        {
            BackToCentar();
           


        }

        if (Input.GetMouseButton(0) == false)
        {
            Timer += Time.deltaTime;

            // Timer is not reset here, so CanMove stays false until the next press sets it to 0.
            if (Timer > 5)
            {
                CanMove = false;
            } 

        }
        else
        {
            Timer = 0;
            CanMove = true;
        }
        cameraTarget_X = Mathf.Clamp(cameraTarget_X, -24f, 24f);
    }

    void BackToCentar()
    {
        cameraTarget_X = transform.position.x;
        cameraTarget_Last_X = transform.position.x;
        tmp_X = 0f;
        fingerStart_X = 0f;
        phaseDrag = false;

        float speed = 20.0f;
        float Dist = Time.deltaTime * speed;
        transform.position = Vector3.MoveTowards(transform.position, target.position, Dist);
    }
    void Swipe()
    {
        if (Input.GetMouseButtonDown(0) && phaseDrag == false)
        {
            phaseDrag = true;
            cameraTarget_Last_X = transform.position.x;
            tmp_X = 0f;
            fingerStart_X = Input.mousePosition.x;
        }

        if (phaseDrag == true)
        {
            // Offset is measured from the press point, relative to the position at the press.
            // Dragging left by a full screen width puts the target 30 units lower in x.
            Razlika = transform.position.x - cameraTarget_X;
            dragFraction = (fingerStart_X - Input.mousePosition.x) / Screen.width;
            cameraTarget_X = cameraTarget_Last_X - kolikoWPJeScenaSiroka * kolikoEkranaJeScenaSiroka * dragFraction;
            CanClick = false;
            Debug.Log(phaseDrag);
        }

        //IF USER LIFTS FINGER OFF THE SCREEN

        if (Input.GetMouseButtonUp(0) && phaseDrag)
        {
            phaseDrag = false;
            // On release the target is limited to ±20, inside the ±24 clamp applied every frame.
            if (cameraTarget_X < -20f)
            {
                cameraTarget_X = -20f;
            }
            if (cameraTarget_X > 20f)
            {
                cameraTarget_X = 20f;
            }
            CanClick = true;
        }
    }
}
