using UnityEngine;

/// <summary>
/// Empty component, with no behaviour of its own.
/// </summary>
public class Animm : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

   
   
}
