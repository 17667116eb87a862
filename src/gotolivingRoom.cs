/*
 * Holds a CameraMrda reference and empty OnMouseDown and OnMouseUp handlers. Unity calls these on
 * clicks over this object's collider, so those clicks have no effect here.
 */
using UnityEngine;

public class gotolivingRoom : MonoBehaviour {
    Vector2 CurrentPosition;
    Vector3 mainCam;
    public GameObject CameraMrda;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown () {
        
	}

    public void OnMouseUp()
    {
        
    }
}
