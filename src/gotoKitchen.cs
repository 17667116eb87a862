/*
 * Each frame, stores the mouse position. On button release, it casts a 2D ray from the main camera
 * and copies CameraMrda's x into the private mainCam field.
 */
using UnityEngine;

public class gotoKitchen : MonoBehaviour {

   
    Vector2 CurrentPosition;
    Vector3 mainCam;
    public GameObject CameraMrda;
   
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        CurrentPosition = Input.mousePosition;
        if (Input.GetMouseButtonUp(0))
        {

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Physics2D.Raycast from the ray's origin along its direction can hit only 2D
            // colliders, and the result is kept in a local variable.
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
            mainCam.x = CameraMrda.transform.position.x;
        }
        
	}
  }
