/*
 * Forwards banner hide and show requests to the Ads object's BanerceGAsi and Banerce methods, only
 * in scene index 1, and logs any exception, such as a missing Ads object.
 */
using UnityEngine;




public class sakrijvidi : MonoBehaviour {
	


	void Start () {



	}

	
	
	public void SakrijBaner(){
		
		
		
		if (Application.loadedLevel == 1) {
			
			try {
				GameObject.Find ("Ads").SendMessage ("BanerceGAsi", string.Empty);
			} catch (System.Exception e) {
				
				Debug.Log (e);
				
			}
			
		}
		
		
		
		
		
	}
	
	public void PrikaziBaner(){
			
			
		
		if (Application.loadedLevel == 1) {
			
			try {
				GameObject.Find ("Ads").SendMessage ("Banerce", string.Empty);
			} catch (System.Exception e) {
				
				Debug.Log (e);
				
			}
			
		}
		
		
		
		
		
	}
	
}
