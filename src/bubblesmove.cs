using UnityEngine;
using UnityEngine.UI;



public class bubblesmove : MonoBehaviour
{

    public float scrollSpeed;
    public RawImage Oblaci;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Scrolls the texture vertically. The offset wraps in the range 0 to 2, so the image must
        // tile.
        float offset     = Mathf.Repeat(Time.time * scrollSpeed, 2);
        Oblaci.uvRect = new Rect(0f, offset, 1f, 1f);

    }
}
