/*
 * Moves materijal's main texture offset with the pointer, but only while DragFood.vucemHranu is
 * set. The pointer comes from the camera ray and is divided by 20 on both axes. x is clamped
 * twice, once before and once after the 0.0922 shift. Eat below 95 and eat at 95 or above use
 * different clamps. Disabling resets the offset and clears vucemHranu, the flag this component
 * waits on, so it stays idle until that flag is set again.
 */
using UnityEngine;

public class Rotatedesno : MonoBehaviour
{
    public Transform lookingObj;
    public Vector3 LookingMouse;

    private Vector3 vektor;

    public Material materijal;

    void Start()
    {
        vektor = Vector3.zero;
    }

    void LateUpdate()
    {
        if (DragFood.vucemHranu)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (Managers.Player.eat.value < 95f)
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);                                                                   

                    // Double clamp on x: scaled x is capped at 0.00111, and 0.00111 + 0.0922 =
                    // 0.093 is then capped to 0.03. The lowest value is -0.13 + 0.0922 = -0.038.
                    // So u always stays between about -0.038 and 0.03.
                    float x = Mathf.Clamp(LookingMouse.x / 20f, -0.13f, 0.00111f);
                    float y = LookingMouse.y / 20f;
                    float a1 = Mathf.Clamp(x + 0.09218267f, -0.13f, 0.03f);
                    // Example: y of 1 gives 0.05 + 0.0065 = 0.0565, which is inside -0.051 to
                    // 0.07.
                    float b1 = Mathf.Clamp(y + 0.0065f, -0.05111f, 0.07f);

                    materijal.SetTextureOffset("_MainTex", new Vector2(a1, b1));
                }
                else
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
                    
                    float x = Mathf.Clamp(LookingMouse.x / 20f, -0.14f, 0.00411f);
                    float y = LookingMouse.y / 20f;
                    // At eat 95 or above, u ranges from -0.14 + 0.0922 = -0.048 up to 0.06, and v
                    // from -0.121 up to 0.1.
                    float a1 = Mathf.Clamp(x + 0.09218267f, -0.14f, 0.06f);
                    float b1 = Mathf.Clamp(y + 0.0065f, -0.12111f, 0.1f);

                    materijal.SetTextureOffset("_MainTex", new Vector2(a1, b1));
                }
            }

            else if (Input.GetMouseButton(0))
            {
                // Below eat 95, held frames repeat the press-frame numbers, so the offset does not
                // jump after the press.
                if (Managers.Player.eat.value < 95f)
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);

                    float x = Mathf.Clamp(LookingMouse.x / 20f, -0.13f, 0.00111f);
                    float y = LookingMouse.y / 20f;
                    float a1 = Mathf.Clamp(x + 0.09218267f, -0.13f, 0.03f);
                    float b1 = Mathf.Clamp(y + 0.0065f, -0.05111f, 0.07f);

                    materijal.SetTextureOffset("_MainTex", new Vector2(a1, b1));
                }
                else
                {
                    // Only this held branch samples the ray 25 units out instead of 10, so the
                    // same pointer gives larger x and y than on the press frame.
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(25f);

                    float x = Mathf.Clamp(LookingMouse.x / 20f, -0.14f, 0.00411f);
                    float y = LookingMouse.y / 20f;
                    float a1 = Mathf.Clamp(x + 0.09218267f, -0.14f, 0.06f);
                    float b1 = Mathf.Clamp(y + 0.0065f, -0.12111f, 0.1f);

                    materijal.SetTextureOffset("_MainTex", new Vector2(a1, b1));
                }
            }
            else
            {
                materijal.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            }
        }

        // This sits outside the vucemHranu check, so any release clears the offset.
        if (Input.GetMouseButtonUp(0))
        {
            materijal.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
        }
    }

    void OnDisable()
    {
        materijal.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
        DragFood.vucemHranu = false;
    }
}
