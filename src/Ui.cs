/*
 * Controls the shop panel and the loading overlay over the pet rooms. OpenShop hides the room's
 * touch colliders, main buttons and settings button and shows the shop. CloseBUYfree puts the
 * active room back, shows the banner, clears the panel flags and calls CloseMain, which re-enables
 * those colliders and buttons. The static OpenPanel flag tells other components that a panel is
 * open. Start stores this instance for the static Loader, so Loader must not be called before
 * Start has run.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Audio;

public class Ui : MonoBehaviour {
    public AudioMixer mixer;
    public static string KolkoPare;
    public Text PareKupioText;
	public GameObject ShopPanelMain, BuyCoinsPanel,SettingsButton, Icons, OpenBuyCoinsPanel, Rooms;
	public static bool OpenPanel;
	public bool freecoinsbool, buycoinspanelbool;
	public GameObject LoaderPanel;
	private static Ui _instance;

	public Xylophone xili { get; private set; }

	// Use this for initialization
	void Start () {
	_instance = this;
	OpenPanel = false;
	freecoinsbool = false;
	buycoinspanelbool = false;
	}

    private void funcOpenPanel()
    {

        // Nothing changes while PlayGuitar reports that it is open.
        if (!PlayGuitar.isOpen)
        {

            if (OpenPanel)
            {

                ShopPanelMain.SetActive(true);
                Rooms.SetActive(false);
                Icons.SetActive(false);

            }
            else if (!OpenPanel)
            {

                ShopPanelMain.SetActive(false);
                Rooms.SetActive(true);
                Icons.SetActive(true);
            }

        }

    }

    /// <summary>
    /// Shows or hides the loading overlay (the talk-back screen uses it while it opens).
    /// </summary>
    public static void Loader(bool show)
    {
        _instance.LoaderPanel.SetActive(show);
    }

    private void DeacRooms() {

    }

    private void OpenFreePanelFunc()
	{

		if(freecoinsbool)
		{
		BuyCoinsPanel.SetActive(true);
		}		
		else if (!freecoinsbool) 
		{
		BuyCoinsPanel.SetActive(false);
		}
	}

	private void OpenCoinsPanelFunc()
	{

	}

	public void OpenShop()
	{
        // Before the first-launch key exists the shop stays closed, and it also stays closed while
        // wc.numberTwo is set.
        if (!PlayerPrefs.HasKey("firstLaunch"))
            return;
		if (!Managers.Player.wc.numberTwo)
        {
            // A missing "ImaProdaja" key counts as "Da", so the shop opens unless another value
            // was stored or the arrangement or wardrobe is active.
            string ProdajaDa = PlayerPrefs.GetString("ImaProdaja", "Da");
			adsUnity.HideBanner();
            if (ProdajaDa.Equals("Da") && !Managers.Arrangement.isActiveArrangment && !Managers.Wardrobe.isActiveWarderobe )
            {

				Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
                Managers.Room.GlobalAudioSource.Play();
                ShopPanelMain.SetActive (true);
				Managers.Player.anim.Play ("Arrangment");
				freecoinsbool = true;

				OpenPanel=true;
				Managers.Room.headCollider.SetActive(false);
				Managers.Room.eatCollider.SetActive(false);
				Managers.Room.playCollider.SetActive(false);
				Managers.Room.footCollider.SetActive(false);
				Managers.Room.ButonsMain.SetActive(false);
				SettingsButton.SetActive(false);

				adsUnity.HideBanner();
				// Hides the banner again 0.87 s later, which also covers a banner that appears
				// after the first call.
				StartCoroutine("gasiBaner");

            }

        }






	}
	IEnumerator gasiBaner(){
		yield return new WaitForSeconds (.87f);
		adsUnity.HideBanner ();

	}

	public void OpenFree()
	{
   

				freecoinsbool = true;

				


	}

	public void OpenBuy()
	{
        
		buycoinspanelbool = true;
		
	}

	public void CloseMain()
	{
		OpenPanel = false;
		Managers.Room.headCollider.SetActive(true);
		Managers.Room.eatCollider.SetActive(true);
		Managers.Room.playCollider.SetActive(true);
		Managers.Room.footCollider.SetActive(true);
		SettingsButton.SetActive (true);

		// While Presvlacenje1 is active, the main buttons stay hidden.
		if (Managers.Room.Presvlacenje1.activeInHierarchy)
		{

			Managers.Room.ButonsMain.SetActive (false);
		}
		else {
			
			Managers.Room.ButonsMain.SetActive (true);
		}


		// Close only waits 0.2 s and does nothing afterwards, so this call delays none of the
		// steps above.
		StartCoroutine(Close(0.2f));
	}

	public void CloseBUYfree()
	{
        ShopPanelMain.SetActive (false);
        // Rooms are tested in this order and only the first active one is restored. For the
        // bedroom, the character is put back at its bedroom position and rotation and plays either
        // the awake idle or the sleeping idle.
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Managers.Room.goToLivingRoom();
        }
        else if (Managers.Room.Presvlacenje1.activeInHierarchy)
        {
            Managers.Arrangement.Close();
            Managers.Room.goToPresvlacenje();
        }
        else if (Managers.Room.Kitchen.activeInHierarchy)
        {
            Managers.Room.goToKitchen();
        }
        else if (Managers.Room.WC.activeInHierarchy)
        {
            Managers.Room.goToWC();
        }
        else if (Managers.Room.BedRoom.activeInHierarchy)
        {
            Debug.Log("ZoviSpacvacu");
            if (Managers.Player.isAwake)
            {
                Managers.Player.anim.Play("SpavacaIdleBudan");

            }
            else
            {
                Managers.Player.anim.Play("SpavaSoba");

            }
            Managers.Room.Character.transform.position = Managers.Room.CharacterBedRoomPostion;
            Managers.Room.Character.transform.rotation = Quaternion.Euler(Managers.Room.CharacterBedRoomRotation);
        }
        


		adsUnity.ShowBanner ();
		freecoinsbool = false;
		buycoinspanelbool = false;

        CloseMain();
	}

	IEnumerator Close(float Time)
	{
		yield return new WaitForSeconds (Time);
	}

	/// <summary>
	/// Moves the character to PausePosition, closes the shop and shows the amount held in the
	/// static KolkoPare, which must be set before this call.
	/// </summary>
	public void KupioInap()
	{
        Managers.Room.Character.transform.position = Managers.Room.PausePosition;
        CloseMain();
        ShopPanelMain.SetActive(false);

            PareKupioText.text = KolkoPare;
			Managers.Room.PareKupio.SetActive (true);

	}

	/// <summary>
	/// Hides the purchase message, then runs the full shop close.
	/// </summary>
	public void Close1()
	{
		Managers.Room.PareKupio.SetActive (false);
		CloseBUYfree ();
	}

}
