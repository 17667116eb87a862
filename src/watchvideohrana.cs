/*
 * Button handler that hides PanelHranaWatch and asks adsUnity to show a rewarded video under the
 * key HranaDiamanti.
 */
using UnityEngine;
using UnityEngine.UI;

public class watchvideohrana : MonoBehaviour {
    public watchvideohrana()
    {
        
    }
	
    public void WatchVideo()
    {
        Debug.Log("Kliknusi");
        Managers.Room.PanelHranaWatch.SetActive(false);
        // The panel is hidden before the video is requested, so it stays closed whatever happens
        // to the request.
        adsUnity.ShowRewardVide0("HranaDiamanti");
        
        
    }
}
