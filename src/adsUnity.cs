/*
 * Bridges the game to the Android activity for ads, banners, reward videos, analytics and
 * purchases, and reacts to messages sent back to it by method name. One persistent instance
 * survives scene loads and polls reward-video availability every 15 seconds. Each poll first
 * clears the static IMA_rewardVideo flag, which only IzAS_statusRewardVideo sets back to true.
 * Update reads that flag every frame to choose between the ad offer and the coin offer when sleep
 * is low. IzAS_OdgledaoVideo routes a finished-video tag to whatever grants the reward, and native
 * calls are skipped in the editor.
 */
using System.Collections;

using System.Collections.Generic;

using System;

using UnityEngine;

using static Managers;


public class adsUnity : MonoBehaviour

{

	private bool Internet;

	public static bool IMA_rewardVideo;

	public static bool Ima_Banner;





	public static bool TestBanner;


	public static int Banneri = 0;

	public float Time;

	public float PressedTimeFloat;

	/// <summary>
	/// The Reklama analytics methods send events only once this exceeds 180.
	/// </summary>
	public float GeneralTime = 0;
	/// <summary>
	/// Read from the no_ads PlayerPrefs key; while it is nonzero, ShowBanner hides the banner
	/// instead of showing it.
	/// </summary>
	public static int No_ads;

	public static adsUnity Instance = null;

	void OnEnable()

	{

		// Runs on every enable, so the English language table is reloaded each time the object is
		// re-enabled.
		TextManager.LoadLanguage("local_en");



	}


	void Awake()

	{

		Banneri = 0;

		TestBanner = false;
		// The current static value is the fallback, so with no saved key No_ads stays as it was (0
		// at startup).
		No_ads = PlayerPrefs.GetInt("no_ads", No_ads);
		if (Instance == null) // Postavljanje singltona
		{

			Instance = this;

			DontDestroyOnLoad(gameObject);

		}
		else if (Instance != this)
		{

			// A duplicate destroys itself and returns before reaching StartCoroutine, so only one
			// polling loop runs.
			Destroy(gameObject);
			return;
		}

		// Started by name so that TrebaDaUgasi can stop it; the string overload of StopCoroutine
		// only stops coroutines that were started by name.
		StartCoroutine("ProveravajVideoKaoStoTrebalostAAAAlnooooo");
	}

	public static void TrebaDaUgasi()
	{



		Instance.StopCoroutine(("ProveravajVideoKaoStoTrebalostAAAAlnooooo"));




	}

	private IEnumerator ProveravajVideoKaoStoTrebalostAAAAlnooooo()
	{

		while (true)
		{
			// The first check happens 15 seconds after start rather than immediately, and the loop
			// runs until it is stopped by name.
			yield return new WaitForSeconds(15f);
			ImaLiVideoReward();
		}

	}



	void TimeNow()
	{

		Time = DateTimeNowInMin();

		PlayerPrefs.SetFloat("TimeADS", Time);

	}

	private void PressedTimeFunc()

	{

		PressedTimeFloat = PressedTime();

	}


	/// <summary>
	/// Returns the current minute times 60, with the hour ignored: at 14:25 it gives 1500.
	/// </summary>
	private int DateTimeNowInMin()

	{



		return DateTime.Now.Minute * 60;

	}



	private int PressedTime()

	{

		return DateTime.Now.Minute * 60;

	}

	#region NoAds
	/// <summary>
	/// Asks the object named Ads to buy product 5, then rereads no_ads so No_ads matches whatever
	/// is stored at that moment.
	/// </summary>
	public void No_Ads()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_5");
		No_ads = PlayerPrefs.GetInt("no_ads", No_ads);
	}
	#endregion
	#region Interstitial
	/// <summary>
	/// Does nothing until the firstLaunch key exists; after that, passes the position string to
	/// Eclipse_Reklame on the activity and logs it, and the log also runs in the editor.
	/// </summary>
	public static void ShowInterstitial(string ReklamePozicija)
	{

		if (!PlayerPrefs.HasKey("firstLaunch"))
		{



		}
		else
		{
			if (!Application.isEditor)
			{
				using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						currentActivity.Call("Eclipse_Reklame", ReklamePozicija);

					}
				}
			}

			Debug.Log("ReklamaIcons pozvana : " + ReklamePozicija);
		}






	}
	#endregion
	#region Banner
	/// <summary>
	/// Shows the banner only when No_ads is 0, the scene with build index 1 is loaded and the
	/// settings room is inactive. Any nonzero No_ads hides the banner on every call, whatever the
	/// scene.
	/// </summary>
	public static void ShowBanner()
	{

		if (No_ads == 0)
		{

			if (Application.loadedLevel == 1)
			{
				if (Room.SettingsSoba.activeInHierarchy)
				{





				}
				else
				{


					if (!Application.isEditor)
					{
						using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
						{
							using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
							{
								currentActivity.Call("ShowBanner", string.Empty);

							}
						}
					}




				}


			}



		}
		else
		{
			HideBanner();
		}

	}
	#endregion 

	#region BanerceInvokePokaze
	/// <summary>
	/// Message target that sets parametar to 1 on the Baner animator, only in scene index 1;
	/// sakrijvidi reaches it through SendMessage.
	/// </summary>
	public void Banerce(string BanerIma)
	{

		if (Application.loadedLevel == 1)
		{

			Room.Baner.SetInteger("parametar", 1);
		}





	}
	#endregion
	#region BanerceInvokeGasi
	/// <summary>
	/// Plays the nevidese state and resets parametar to 0; any exception is logged rather than
	/// propagated.
	/// </summary>
	public void BanerceGAsi(string GasiBaner)
	{

		if (Application.loadedLevel == 1)
		{
			try
			{
				Room.Baner.Play("nevidese");
				Room.Baner.SetInteger("parametar", 0);

			}
			catch (System.Exception e)
			{
				Debug.Log(e);
			}
		}
	}
	#endregion
	public static void HideBanner()
	{

		if (!Application.isEditor)
		{
			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("HideBanner", string.Empty);

				}
			}
		}

	}
	#region LovilacReklamaSpavanje
	/// <summary>
	/// Runs each frame in scene 1 after first launch. With sleep at 40 or below and the living room
	/// or bedroom active, it shows exactly one of NapitakReklama (video available) or NapitakPare
	/// (no video); in every other case both are hidden. For example, sleep 35 in the bedroom with
	/// no video shows NapitakPare.
	/// </summary>
	void Update()
	{


		if (Application.loadedLevel == 1)
		{
			if (!PlayerPrefs.HasKey("firstLaunch"))
			{



			}
			else
			{
				if (Managers.Player.sleep.value <= 40)
				{





					if (Managers.Room.livingRoom.activeInHierarchy || Managers.Room.BedRoom.activeInHierarchy)
					{




						if (IMA_rewardVideo)
						{



							Managers.Room.NapitakReklama.SetActive(true);

							Managers.Room.NapitakPare.SetActive(false);







						}
						else if (IMA_rewardVideo == false)
						{


							Managers.Room.NapitakReklama.SetActive(false);

							Managers.Room.NapitakPare.SetActive(true);

						}
					}


					else
					{
						Managers.Room.NapitakReklama.SetActive(false);

						Managers.Room.NapitakPare.SetActive(false);

					}






				}
				else
				{
					Managers.Room.NapitakReklama.SetActive(false);

					Managers.Room.NapitakPare.SetActive(false);

				}
			}



		}


	}

	#endregion 



	#region General_RewardVideo_Check

	public void ImaLiVideoReward()
	{

		// Clearing first makes Update fall back to the coin offer until IzAS_statusRewardVideo
		// reports a video; in the editor the flag simply stays false.
		IMA_rewardVideo = false;
		if (!Application.isEditor)
		{



			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("ImaLiVideoReward", string.Empty);

				}

			}

		}




	}






	#endregion
	#region VideoShow
	public static void ShowRewardVide0(string videoPozicija)

	{

		// Cleared before showing, so Update switches to the coin offer until a later poll reports
		// a video again.
		IMA_rewardVideo = false;



		Debug.Log("VideoShow");

		if (!Application.isEditor)
		{
			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("ShowRewardVide0", videoPozicija);

				}
			}
		}

	}
	#endregion



	#region FlurryFunkcija
	/// <summary>
	/// Passes str to callFlurry on the activity; in the editor it does nothing.
	/// </summary>
	public void FlurryFunkcija(string str)
	{
		if (!Application.isEditor)
		{

			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("callFlurry", str);

				}
			}
		}



	}
	#endregion
	#region Reklamaiiiii
	#region MainHapiness
	public void ReklamaHapiness()
	{

		// The scene build index is appended to the event, so in scene 1 this sends
		// HappynesButton***1; the other Reklama methods follow the same pattern.
		if (GeneralTime > 180)
		{


			FlurryFunkcija("HappynesButton***" + Application.loadedLevel);

			print("HappynesButton***" + Application.loadedLevel);
		}





	}
	#endregion
	#region MainEat
	public void ReklamaEat()
	{

		if (GeneralTime > 180)
		{
			FlurryFunkcija("EatButton***" + Application.loadedLevel);

			print("EatButton" + Application.loadedLevel);
		}












	}
	#endregion
	#region MainWc
	public void ReklamaWc()
	{

		if (GeneralTime > 180)
		{

			FlurryFunkcija("WCButton***" + Application.loadedLevel);

			print("WCButton" + Application.loadedLevel);

		}




	}
	#endregion
	#region MainSleep
	public void ReklamaSleep()
	{

		if (GeneralTime > 180)
		{
			FlurryFunkcija("SleepButton***" + Application.loadedLevel);

			print("SleepButton" + Application.loadedLevel);
		}




	}
	#endregion
	#region MiniGame1
	public void ReklamaMiniGame1()
	{

		if (GeneralTime > 180)
		{
			FlurryFunkcija("MiniGame1n***" + Application.loadedLevel);

			print("MiniGame1" + Application.loadedLevel);
		}




	}
	#endregion
	#region MiniGame2
	public void ReklamaMiniGame2()
	{

		if (GeneralTime > 180)
		{
			FlurryFunkcija("MiniGame2***" + Application.loadedLevel);

			print("MiniGame2" + Application.loadedLevel);
		}




	}
	#endregion
	#region MiniGame3
	public void ReklamaMiniGame3()

	{

		if (GeneralTime > 180)
		{

			FlurryFunkcija("MiniGame3***" + Application.loadedLevel);

			print("Mini3" + Application.loadedLevel);
		}




	}
	#endregion
	#region MiniGame4
	public void ReklamaMiniGame4()

	{

		if (GeneralTime > 180)
		{
			FlurryFunkcija("MiniGame4***" + Application.loadedLevel);

			print("Mini4" + Application.loadedLevel);
		}





	}
	#endregion
	#region MiniGame5
	public void ReklamaMiniGame5()
	{

		if (GeneralTime > 180)
		{

			FlurryFunkcija("MiniGame5***" + Application.loadedLevel);

			print("Mini5" + Application.loadedLevel);
		}





	}
	#endregion

	#endregion

	#region ObicneRekalme
	/// <summary>
	/// Each button forwards a product message to the object named Ads: 1000 sends 1, 2000 sends 2,
	/// 4000 sends 3, 5000 sends 4 and 10000 sends 6. The d variants send 7 to 11 in the same order,
	/// and 5 is used by No_Ads.
	/// </summary>
	public void Buy1000()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_1");
	}
	public void Buy2000()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_2");
	}
	public void Buy4000()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_3");
	}

	public void Buy5000()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_4");
	}
	public void Buy10000()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_6");
	}
	public void Buy1000d()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_7");
	}
	public void Buy2000d()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_8");
	}

	public void Buy4000d()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_9");
	}

	public void Buy5000d()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_10");
	}
	public void Buy10000d()
	{
		GameObject.Find("Ads").SendMessage("BuyNonConsumable_11");
	}

	#region IzAS_statusVideo
	/// <summary>
	/// Sets the availability flag that Update reads; the two gift objects are shown only once the
	/// firstLaunch key exists.
	/// </summary>
	public void IzAS_statusRewardVideo(string test)
	{


		IMA_rewardVideo = true;
		Debug.Log("IMALIVIDEOOOO" + IMA_rewardVideo);

		if (PlayerPrefs.HasKey("firstLaunch"))
		{

			Room.Gift.SetActive(true);

			Room.Gift2.SetActive(true);
			Debug.Log("Upaljen gift sa FirstLaunch");


		}




	}
	#endregion
	#region ZaNapitak
	/// <summary>
	/// The short wait defers the effects to a later frame. Then the mixer is muted,
	/// odgledaoNapitakSpavanje is shown, the character moves to PausePosition and PlayerPrefs is
	/// flushed.
	/// </summary>
	IEnumerator WaithNapitak()
	{




		yield return new WaitForSeconds(0.01f);

		Room.mixer.SetFloat("MasterVolume", -80.0f);



		Room.odgledaoNapitakSpavanje.SetActive(true);

		Room.Character.transform.position = Room.PausePosition;

		PlayerPrefs.Save();







	}
	#endregion

	#region IzAS_OdgledaoVideo
	/// <summary>
	/// Dispatches on the video tag. Most tags send Odgledano to a named object that must be active
	/// in the loaded scene, because GameObject.Find skips inactive objects and a null result
	/// throws. zaGameOver acts only in scene 8, zaSpavanje runs WaithNapitak, Kupljeno and
	/// HranaDiamanti act directly, and any unmatched tag takes the default reward path.
	/// </summary>
	public void IzAS_OdgledaoVideo(string kojivideo)
	{
		if (kojivideo.Equals("zaGameOver"))
		{


			if (Application.loadedLevel == 8)
			{
				GameObject.Find("car").SendMessage("Odgledano");
			}


		}

		else if (kojivideo.Equals("zaSpavanje")){
			#region ZaSpavanje
			StartCoroutine("WaithNapitak");
			#endregion

		}
		else if (kojivideo.Equals("zaPles")){
			GameObject.Find("Granica").SendMessage("Odgledano");


		}
		else if(kojivideo.Equals("DupliCoinsBirds"))
		{
			GameObject.Find("Dupli").SendMessage("Odgledano");
		}

		else if (kojivideo.Equals("NastaviBricks"))
		{
			GameObject.Find("MainCanvas").SendMessage("Odgledano");
		}

		else if (kojivideo.Equals("DupliCoins2048"))
		{
			GameObject.Find("GameManager").SendMessage("Odgledano");
		}

		else if (kojivideo.Equals("DupliCoinsDonut"))
		{
			GameObject.Find("PanelGlavni").SendMessage("Odgledano");
		}

		else if (kojivideo.Equals("DupliCoinsDrawLines"))
		{
			GameObject.Find("ManagerDriveLine").SendMessage("Odgledano");
		}
		else if (kojivideo.Equals("DupliCoinsBubbles"))
		{
			GameObject.Find("ShapesManager").SendMessage("Odgledano");
		}

		else if (kojivideo.Equals("DupliCoinsTapNJump"))
		{
			GameObject.Find("Canvas_ingameUI").SendMessage("Odgledano");
		}

		else if (kojivideo.Equals("DupliCoinsClocks"))
		{
			GameObject.Find("Canvas").SendMessage("Odgledano");
		}
		else if (kojivideo.Equals("DupliCoinsCircle"))
		{
			GameObject.Find("MainMenu").SendMessage("Odgledano");
		}
		else if (kojivideo.Equals("Kupljeno"))
		{
			
			Managers.Arrangement.IDEEEE();

		}
		else if (kojivideo.Equals("HranaDiamanti"))
		{
			Room.PanelHranaWatch.SetActive(false);
			Room.PanelThanks.SetActive(true);
			// Adds the food held in BuyFood.KojaHrana before switching to the kitchen and playing
			// Arrangment.
			Managers.Inventory.AddItem(BuyFood.KojaHrana);
			Room.goToKitchen();

			Room.Character.transform.position = Room.PausePosition;
			Managers.Player.anim.Play("Arrangment");


		}
		else{

			#region Ostalo
			Room.Gift.SetActive(false);

			Room.Gift2.SetActive(false);

			Room.Character.transform.position = Room.PausePosition;

			Room.mixer.SetFloat("MasterVolume", -80.0f);

			// The current coin value is written and flushed before Room.OdgledaoVideo runs.
			PlayerPrefs.SetInt("coins", Managers.Coin.value);

			PlayerPrefs.Save();



			Room.OdgledaoVideo ();

			#endregion


		}



	}
	#endregion
	#endregion
}
