/*
 * Once KockaEnter.Zavrseno turns true, each frame enables the SpriteRenderer of every direct child
 * named "PlavChild"; nothing here hides them again.
 */
using UnityEngine;

public class PlavoPolje : MonoBehaviour
{

	// Update is called once per frame
	void Update ()
    {
        
        if (KockaEnter.Zavrseno == true)
        {
           
            foreach (Transform child in transform)
            {
            
                if (child.name == "PlavChild")
                {
                    
                    child.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
        }
	}
}
