/*
 * Once KockaEnter.ZavrsenoZ turns true, each frame enables the SpriteRenderer of every direct
 * child named "ZelenChild"; nothing here hides them again.
 */
using UnityEngine;

public class ZelenoPolje : MonoBehaviour
{

	// Update is called once per frame
    void Update ()
    {
        
        if (KockaEnter.ZavrsenoZ == true)
        {
           
            foreach (Transform child in transform)
            {
            
                if (child.name == "ZelenChild")
                {
                    
                    child.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
        }
	}
}
