/*
 * While DragFood.vucemHranu is true and the left mouse button is down, shifts materijal's main
 * texture offset to follow the pointer. The offset returns to zero when the button is up or
 * released, or when the component is disabled. Managers.Player.eat.value picks one of two ray
 * distances and clamp ranges. All of this runs in LateUpdate, once per frame.
 */
using UnityEngine;

public class Rotatelevo : MonoBehaviour
{
    private Vector3 vektor;
    public Transform lookingObj;
    public Vector3 LookingMouse;
    public Material materijal;

    void Start()
    {
        vektor = new Vector3(0f, 0f, 0f);
    }

    void LateUpdate()
    {
        // When no food is being dragged, nothing is set here, so only the mouse-up check below can
        // clear the offset.
        if (!DragFood.vucemHranu)
        {

        }
        else 
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Below 95 the ray point is taken 10 units out with tighter clamps; from 95 up it
                // is taken 25 units out with wider ones.
                if (Managers.Player.eat.value < 95f)
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
                    // Example: pointer x = 1 gives 0.05, which clamps to 0.00111, so k = 0.0933
                    // clamps to 0.03 and u becomes -0.03; x = -2 gives -0.1, k = -0.0078 and u =
                    // 0.0078.
                    float x = Mathf.Clamp(LookingMouse.x / 20, -0.13f, 0.00111f);
                    float y = LookingMouse.y / 20;
                    float k = Mathf.Clamp(x + 0.09218267f, -0.15f, 0.03f);
                    float l = Mathf.Clamp(y + 0.0065f, -0.05111f, 0.07f);
                    materijal.SetTextureOffset("_MainTex", new Vector2(-1 * k, l));
                }
                else
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(25);
                    float x = Mathf.Clamp(LookingMouse.x / 20, -0.14f, 0.00411f);
                    float y = LookingMouse.y / 20;
                    float k = Mathf.Clamp(x + 0.09218267f, -0.14f, 0.06f);
                    float l = Mathf.Clamp(y + 0.0065f, -0.12111f, 0.1f);
                    materijal.SetTextureOffset("_MainTex", new Vector2(-1 * k, l));
                }
            }
            else 
            {
                if (Input.GetMouseButton(0))
                {
                    if (Managers.Player.eat.value < 95f)
                    {
                        LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10);
                        float x = Mathf.Clamp(LookingMouse.x / 20, -0.13f, 0.00111f);
                        float y = LookingMouse.y / 20;
                        // This held-button branch clamps k from -0.13, where the press-frame
                        // branch uses -0.15.
                        float k = Mathf.Clamp(x + 0.09218267f, -0.13f, 0.03f);
                        float l = Mathf.Clamp(y + 0.0065f, -0.05111f, 0.07f);
                        materijal.SetTextureOffset("_MainTex", new Vector2(-1 * k, l));
                    }
                    else
                    {
                        LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(25);
                        float x = Mathf.Clamp(LookingMouse.x / 20, -0.14f, 0.00411f);
                        float y = LookingMouse.y / 20;
                        float k = Mathf.Clamp(x + 0.09218267f, -0.14f, 0.06f);
                        float l = Mathf.Clamp(y + 0.0065f, -0.12111f, 0.1f);
                        materijal.SetTextureOffset("_MainTex", new Vector2(-1 * k, l));
                    }
                }
                else 
                {
                    // Dragging without the button held keeps the texture centred.
                    materijal.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
                }
            }
           
          
        }

        if (Input.GetMouseButtonUp(0))
        {
            // This check sits outside the dragging test, so releasing the button always recentres
            // the texture.
            materijal.SetTextureOffset("_MainTex", new Vector2(0f, 0f));

        }
    }
    void OnDisable()
    {
        materijal.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
    }
}
