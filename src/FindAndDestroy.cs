/*
 * Removes drawn pieces on request by message, one color at a time. Each method first clears that
 * color's KockaEnter finished flag, then destroys every active object with that color's tag.
 */
using UnityEngine;

public class FindAndDestroy : MonoBehaviour {

    private GameObject[] Plave;
    private GameObject[] Zelene;
    private GameObject[] Crvene;

	public void UnistiPlave () 
    {
        KockaEnter.Zavrseno = false;
        Plave = GameObject.FindGameObjectsWithTag("plava");
        foreach (GameObject target in Plave)
        {
            // Destroy is deferred to the end of the frame, so the objects remain findable for the
            // rest of this frame.
            Destroy(target);
        }
	}
	public void UnistiCrvene () 
    {
        KockaEnter.ZavrsenoC = false;
        Crvene = GameObject.FindGameObjectsWithTag("Crvene");
        foreach (GameObject target in Crvene)
        {
            Destroy(target);
        }
	}
	public void UnistiZelene () 
    {
        KockaEnter.ZavrsenoZ = false;
        Zelene = GameObject.FindGameObjectsWithTag("Zelene");
        foreach (GameObject target in Zelene)
        {
            Destroy(target);
        }
	}
}
