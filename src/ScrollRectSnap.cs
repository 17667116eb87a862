/*
 * Snaps a horizontal ScrollRect to evenly spaced pages and moves an indicator dot under the
 * current page's dot. Start builds the normalized page positions in points and jumps to the fourth
 * page. The drag callbacks measure how far the pointer travelled in world space and pick the next,
 * previous or same page. Each choice sets targetH and LerpH, and Update then moves
 * horizontalNormalizedPosition toward targetH until it arrives. Stepping past either end wraps to
 * the other end, first jumping the content's anchored x so the snap comes in from that side.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollRectSnap : MonoBehaviour, IBeginDragHandler, IEndDragHandler{

    /// <summary>
    /// Normalized horizontal stop for each page, from 0 at the left to 1 at the right.
    /// </summary>
    private float[] points;
    [Tooltip("How quickly the GUI snaps to each panel")]
    public float snapSpeed;
    public float inertiaCutoffMagnitude;
    private float stepSize;
    private ScrollRect scroll;
    private bool LerpH;
    private float targetH;
    private bool LerpV;
    private float targetV;
    private int dragStartNearest;
    public Transform activeDot;
    public Transform[] dots;

    Vector2 startPos;
    Vector2 endPos;
    [Tooltip("how many screens or pages are there within the content (steps)")]
    public int screens = 1;
    [Tooltip("Snap horizontally")]
    public bool snapInH = true;
    [Tooltip("Snap vertically")]
    public bool snapInV = true;

    // Use this for initialization
    void Start () {
        scroll = gameObject.GetComponent<ScrollRect>();
        scroll.inertia = true;

        if (screens > 0)
        {
            points = new float[screens];
            // Pages are spread over 0..1 with screens - 1 gaps; for 5 screens stepSize is 0.25 and
            // points becomes 0, 0.25, 0.5, 0.75, 1.
            stepSize = 1f / (screens - 1);
            for (int i = 0; i < screens; i++)
            {
                points[i] = i * stepSize;
            }
        }

        else
        {
            points[0] = 0;
        }
        dragStartNearest = FindNearest(scroll.horizontalNormalizedPosition, points);


        // Overrides the inspector value; at 100 per second the opening snap in Update finishes
        // almost at once.
        snapSpeed = 100;

        // Opens on the fourth page, so points and dots need at least four entries.
        targetH = points[3];
        activeDot.SetParent(dots[3]);
        activeDot.localPosition = Vector3.zero;
        LerpH = true;
    }
    void Update()
    {
        if (LerpH)
        {

            // MoveTowards caps each frame's step at snapSpeed * deltaTime, so with snapSpeed 0.5
            // moving one 0.25 page takes about half a second.
            scroll.horizontalNormalizedPosition = Mathf.MoveTowards(scroll.horizontalNormalizedPosition, targetH, snapSpeed * Time.deltaTime);
            if (Mathf.Approximately(scroll.horizontalNormalizedPosition, targetH))
                LerpH = false;
        }

    }

    //use this to goto next and previous
    public void MoveToPrevious()
    {
        dragStartNearest = FindNearest(scroll.horizontalNormalizedPosition, points);
        int target = FindNearest(scroll.horizontalNormalizedPosition, points);
        target = dragStartNearest - 1;

        snapSpeed =0.5f;

        // Going back from the first page wraps to the last; the content is first placed at
        // anchored x -3600 so the snap starts from that offset.
        if (target == -1)
        {
            target = points.Length - 1;
            scroll.content.anchoredPosition = new Vector2(-3600, scroll.content.anchoredPosition.y);
        }
        else if (target == points.Length)
        {
            target = 0;
            scroll.content.anchoredPosition = new Vector2(4000, scroll.content.anchoredPosition.y);
        }

        targetH = points[target];
        activeDot.SetParent(dots[target]);
        activeDot.localPosition = Vector3.zero;
        LerpH = true;
    }
    public void MoveToNext()
    {
        dragStartNearest = FindNearest(scroll.horizontalNormalizedPosition, points);
        int target = FindNearest(scroll.horizontalNormalizedPosition, points);
        target = dragStartNearest + 1;

        snapSpeed = 0.5f;

        if (target == -1)
        {
            target = points.Length - 1;
            scroll.content.anchoredPosition = new Vector2(-3600, scroll.content.anchoredPosition.y);
        }
        else if (target == points.Length)
        {
            // Going forward from the last page wraps to the first; the content is first placed at
            // anchored x 4000.
            target = 0;
            scroll.content.anchoredPosition = new Vector2(4000, scroll.content.anchoredPosition.y);
        }

        targetH = points[target];
        activeDot.SetParent(dots[target]);
        activeDot.localPosition = Vector3.zero;
        LerpH = true;
    }
    /// <summary>
    /// Re-targets the page already nearest, which is what a short drag returns to.
    /// </summary>
    public void SnapBackToSame()
    {
        dragStartNearest = FindNearest(scroll.horizontalNormalizedPosition, points);
        int target = FindNearest(scroll.horizontalNormalizedPosition, points);


        targetH = points[target];
        activeDot.SetParent(dots[target]);
        activeDot.localPosition = Vector3.zero;
        LerpH = true;
    }
    /// <summary>
    /// Linear scan for the closest point; strict &lt; keeps the lower index on a tie, so 0.375
    /// between 0.25 and 0.5 returns 1.
    /// </summary>
    int FindNearest(float f, float[] array)
    {
        float distance = Mathf.Infinity;
        int output = 0;
        for (int index = 0; index < array.Length; index++)
        {
            if (Mathf.Abs(array[index] - f) < distance)
            {
                distance = Mathf.Abs(array[index] - f);
                output = index;
            }
        }
        return output;
    }
    public void OnBeginDrag(PointerEventData data)
    {
        // Reads the mouse position through Camera.main rather than the event data, so the drag
        // length is measured in world units.
        startPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public void OnEndDrag(PointerEventData data)
    {
        endPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A drag of 0.5 world units or less counts as a tap and returns to the nearest page; a
        // leftward drag advances and a rightward one goes back.
        if ((startPos - endPos).magnitude > .5f)
        {
            if (endPos.x < startPos.x)
            {
                MoveToNext();
            }
            else if (endPos.x > startPos.x)
            {
                MoveToPrevious();
            }
        }
        else
        { SnapBackToSame(); }

        startPos = Vector2.zero;
        endPos = Vector2.zero;
    }
}
