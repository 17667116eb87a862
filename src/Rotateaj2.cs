/*
 * Does the same work as Rotateaj1 on its own material1, but negates the horizontal offset. The u
 * value is computed with the same clamps and then flipped in sign, so the texture moves the other
 * way across. The offset is reset to zero on release, when no button is held, and on disable, and
 * disabling also clears DragFood.vucemHranu.
 */
using UnityEngine;

public class Rotateaj2 : MonoBehaviour {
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
                if (Managers.Player.eat.value < 95f)
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
                    float x = LookingMouse.x / 20f;
                    float y = LookingMouse.y / 30f;
                    // Press and held frames both shift x by 0.023. Example: x of 1 gives 0.05 +
                    // 0.023 = 0.073, and the offset written is -0.073.
                    float a1 = Mathf.Clamp(x + 0.023f, -0.1f, 0.1f);
                    float b1 = Mathf.Clamp(-(y + 0.14561078f), -0.273f, 0.12f);
                    material1.SetTextureOffset("_MainTex", new Vector2(-1f * a1 , b1));
                }
            }
            else if (Input.GetMouseButton(0))
            {
                if (Managers.Player.eat.value < 95f) {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
                    // Held frames divide x by 90. For example, x of 9 gives 0.1 + 0.023 = 0.123,
                    // which is clamped to 0.1 and written as -0.1.
                    float x = LookingMouse.x / 90f;
                    float y = LookingMouse.y / 30f;
                    float a1 = Mathf.Clamp(x + 0.023f, -0.1f, 0.1f);
                    float b1 = Mathf.Clamp(-(y + 0.14561078f), -0.273f, 0.12f);
                    material1.SetTextureOffset("_MainTex", new Vector2(-1f * a1, b1));
                } else {
                Debug.Log("Ovde");
                LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
                
                float x = LookingMouse.x / 20f;
                float y = LookingMouse.y / 30f;
                // At eat 95 or above, u is clamped to ±0.08 before it is negated, and v to ±0.1
                // with no shift.
                float a1 = Mathf.Clamp(x + 0.10f, -0.08f, 0.08f);
                float b1 = Mathf.Clamp(-y, -0.10f, 0.10f);
                material1.SetTextureOffset("_MainTex", new Vector2(-a1, b1));
                }
            }
            else
            {
                material1.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            }
        }

        // This runs outside the GledajHranu check, so any release clears the offset.
        if (Input.GetMouseButtonUp(0))
        {
            material1.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
        }
    }

    void OnDisable()
    {
        DragFood.vucemHranu = false;
        material1.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
    }
}
