/*
 * Moves material1's main texture offset to follow the pointer while DragFood.GledajHranu is set.
 * The offset is reset to zero on release, when no button is held, and on disable. The pointer is
 * taken 10 units along the camera ray, then its x and y are scaled, shifted and clamped. The press
 * frame, held frames below eat 95 and held frames at 95 or above each use their own numbers.
 */
using UnityEngine;

public class Rotateaj1 : MonoBehaviour
{
    public Transform lookingObj;
    public Vector3 LookingMouse;

    private Vector3 vektor;
    public Material material1;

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
                // On the press frame with eat at 95 or above, the offset is left unchanged.
                if (Managers.Player.eat.value < 95f)
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);

                    Debug.Log("Radis");
                    // Example: pointer x of 1 gives 0.05 + 0.02 = 0.07, which is inside ±0.1.
                    float x = LookingMouse.x / 20f;
                    float y = LookingMouse.y / 30f;
                    float a1 = Mathf.Clamp(x + 0.02f, -0.1f, 0.1f);
                    // With y of 0, the v offset is -0.1456, inside the range -0.273 to 0.12.
                    float b1 = Mathf.Clamp(-(y + 0.14561078f), -0.273f, 0.12f);
                    material1.SetTextureOffset("_MainTex", new Vector2(a1, b1));
                }
            }
            else if (Input.GetMouseButton(0))
            {
                if (Managers.Player.eat.value < 95f)
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
                    // Held frames divide x by 90, not 20. For example, x of 1 gives 0.011 + 0.03 =
                    // 0.041.
                    float x = LookingMouse.x / 90f;
                    float y = LookingMouse.y / 30f;
                    float a1 = Mathf.Clamp(x + 0.03f, -0.1f, 0.1f);
                    float b1 = Mathf.Clamp(-(y + 0.14561078f), -0.273f, 0.12f);
                    material1.SetTextureOffset("_MainTex", new Vector2(a1, b1));
                }
                else
                {
                    Debug.Log("Ovde");
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
                    
                    float x = LookingMouse.x / 20f;
                    float y = LookingMouse.y / 30f;
                    // At 95 or above the ranges narrow to ±0.08 horizontally and ±0.1 vertically,
                    // and y gets no shift.
                    float a1 = Mathf.Clamp(x + 0.10f, -0.08f, 0.08f);
                    float b1 = Mathf.Clamp(-y, -0.10f, 0.10f);
                    material1.SetTextureOffset("_MainTex", new Vector2(a1, b1));
                }
            }
            else
            {
                material1.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            }
        }

        // This sits outside the GledajHranu check, so any release resets the offset.
        if (Input.GetMouseButtonUp(0))
        {
            material1.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
        }
    }

    void OnDisable()
    {
        // Disabling also clears DragFood.vucemHranu along with the offset.
        DragFood.vucemHranu = false;
        material1.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
    }
}
