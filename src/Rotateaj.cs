/*
 * While DragFood.GledajHranu is set and the button is held, this turns lookingObj each LateUpdate
 * toward a point 100 units along the camera ray through the pointer, with z fixed at 92.
 */
using UnityEngine;

public class Rotateaj : MonoBehaviour
{
    public Transform lookingObj;
    public Vector3 LookingMouse;
    private Vector3 vektor;

    void Start()
    {
        vektor = Vector3.zero;
    }

    void LateUpdate()
    {
        if (DragFood.GledajHranu)
        {
            if (Input.GetMouseButtonDown(0))
            {
                LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(100);
                lookingObj.LookAt(new Vector3(LookingMouse.x, LookingMouse.y, 92f));
            }

            else if (Input.GetMouseButton(0))
            {

                // Below an eat value of 95 it looks at the point itself. At 95 or above the x and
                // y are negated, so it faces the mirrored point, for example (3, -2, 92) becomes
                // (-3, 2, 92).
                if (Managers.Player.eat.value < 95f)
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(100);
                    lookingObj.LookAt(new Vector3(LookingMouse.x, LookingMouse.y, 92f));
                }
                else
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(100);
                    lookingObj.LookAt(new Vector3(-LookingMouse.x, -LookingMouse.y, 92f));
                }
            }

            else
            {
            }
        }
    }
}
