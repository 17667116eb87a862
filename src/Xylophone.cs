/*
 * Opens and closes a xylophone view. GoXyl shows an interstitial ad, hides the banner, moves
 * Ksilofonce to GoOut and starts Xyli, which waits 0.2 s and 0.3 s between the player animations
 * before showing the xylophone and hiding the room buttons. Quit reverses this and puts Ksilofonce
 * back at LivingPosition, and Escape while open calls it after 0.3 s. IsOpenXyl is set at the
 * start of Xyli, so Update re-hides room buttons from then on.
 */
using UnityEngine;
using System.Collections;

public class Xylophone : MonoBehaviour {
    public GameObject PlayerUI;
    
    public GameObject KsilofonObject;
    public GameObject KsilBack;
    public static bool IsOpenXyl;
    public GameObject Ksilofonce;
    public Vector3 LivingPosition;
    public Vector3 GoOut;

	void Start () {
        IsOpenXyl = false;
	}
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && IsOpenXyl) {
            StartCoroutine(Exit(0));
        }

        if (IsOpenXyl)
        {
            // These are hidden every frame while open, so anything that shows them is overridden
            // on the next Update.
            Managers.Room.Volume.SetActive(false);
            Managers.Room.ArrangeIcon.SetActive(false);
            Managers.Room.Play1.SetActive(false);
            Managers.Room.Guitar.SetActive(false);

            PlayerUI.SetActive(false);
            
        }
    }
    
	public void GoXyl()
    {
        adsUnity.ShowInterstitial("KsilofonOpenLok");
        adsUnity.HideBanner();

        Managers.Room.Klik();
        Ksilofonce.transform.position = GoOut;
        StartCoroutine(Xyli(0.1f));
        Managers.Room.Gift.SetActive(false);
    }
    
    private IEnumerator Xyli(float Vreme)
    {  
        IsOpenXyl = true;
        yield return new WaitForSeconds(0.2f); 
        Managers.Player.anim.Play("ksilofon");
        yield return new WaitForSeconds(0.3f);
        Managers.Player.anim.Play("ksilofon ajdl");
        KsilBack.SetActive(true);
        KsilofonObject.SetActive(true);
        PlayerUI.SetActive(false);
        Managers.Room.Volume.SetActive(false);
        Managers.Room.ArrangeIcon.SetActive(false);
        Managers.Room.WarderobeIcon.SetActive(false);
        Managers.Room.Play1.SetActive(false);
        Managers.Room.Guitar.SetActive(false);
    }
    public void Quit()
    {
        adsUnity.ShowBanner();
        IsOpenXyl = false;
        Managers.Player.anim.Play("ksilofon odlazi");
        KsilofonObject.SetActive(false);
        KsilBack.SetActive(false);
        Managers.Room.Volume.SetActive(true);
        Managers.Room.ArrangeIcon.SetActive(true);
        Managers.Room.WarderobeIcon.SetActive(true);
        Managers.Room.Play1.SetActive(true);
        Managers.Room.Guitar.SetActive(true);
        PlayerUI.SetActive(true);
        // Quit restores every room button, including WarderobeIcon, which the per-frame hiding in
        // Update does not touch.
        Ksilofonce.transform.position = LivingPosition;
    }
     private IEnumerator Exit(float time)
    {
         yield return new WaitForSeconds(0.3f);
        Quit();
    }
}
