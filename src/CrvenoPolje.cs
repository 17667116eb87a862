/*
 * Once KockaEnter.ZavrsenoC turns true, each frame enables the SpriteRenderer of every direct
 * child named "CrvenChild"; nothing here hides them again.
 */
using UnityEngine;

public class CrvenoPolje : MonoBehaviour
{

	// Update is called once per frame
	void Update ()
    {
        
        if (KockaEnter.ZavrsenoC == true)
        {
           
            foreach (Transform child in transform)
            {
            
                if (child.name == "CrvenChild")
                {
                    
                    child.GetComponent<SpriteRenderer>().enabled = true;
                    
                    
                }
            }
        }
	}
}
