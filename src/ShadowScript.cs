/*
 * Keeps a shadow sprite under a reference leg. The shadow follows the leg on X and Z at a fixed Y
 * and fades as the leg rises. It is hidden while the bedroom or kitchen is shown.
 */
using UnityEngine;


public class ShadowScript : MonoBehaviour {

    public Transform refLeg; // Ref leg for position and scale info

    private float Ypos;

    private float xOffset;
    private float zOffset;

    private SpriteRenderer rend;

    private Vector3 startScale;
    private Color initColor;

    private float initYDistance;

	void Start () {

        Ypos = transform.position.y; // Keep Shadow Y Position

        xOffset = transform.position.x - refLeg.position.x;
        zOffset = transform.position.z - refLeg.position.z;

        // init variables
        rend = GetComponent<SpriteRenderer>();
        startScale = transform.localScale;

        initYDistance = Mathf.Abs(transform.position.y - refLeg.position.y);
        initColor = rend.color;
    }

    void Update() {

        if (!Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy)
        {

            transform.position = new Vector3(refLeg.position.x + xOffset, Ypos, refLeg.position.z + zOffset);
            // Takes the ratio of the starting height to the current height, adds 0.2 and clamps
            // the result to 0..1. For example, a start of 1 and a current height of 2 gives 0.7.
            // Every channel, alpha included, is scaled by this value.
            rend.color = initColor * Mathf.Clamp01((initYDistance / Mathf.Abs(transform.position.y - refLeg.position.y)) + 0.2f);
        }
        else
        {
            rend.color = new Color32(0x00, 0x00, 0x00, 0x00);
        }
    }
}
