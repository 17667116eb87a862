using UnityEngine;

public class ReklamaIcons : MonoBehaviour
{
    public GameObject Lily;
    public GameObject Dino;
    public GameObject Buddy;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Plays the room-change sound, hides the banner, then shows the interstitial panel. Other
    /// scrollers freeze while it is active.
    /// </summary>
    public void OpenReklama()
    {
        Managers.Room.GlobalAudioSource.clip = Managers.Room.NexTRoom;
        Managers.Room.GlobalAudioSource.Play();
        adsUnity.HideBanner();
        Managers.Room.InterStitial.SetActive(true);
    
    }

    /// <summary>
    /// The close button of the interstitial panel: hides it and shows the banner again.
    /// </summary>
    public void ZatvoriReklamu()
    {
        Managers.Room.InterStitial.SetActive(false);
        adsUnity.ShowBanner();
    }
}
