/*
 * Runs the splash scene. It loads scene 1 in the background with activation held back, plays three
 * timed sounds, and after a fixed delay offers a way to continue. The new scene appears only once
 * allowSceneActivation becomes true, either through OpenScene (0.25 s after nastaviContinueIzAS)
 * or through Waith (0.5 s after InterstitialFun).
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Loading : MonoBehaviour {
	private bool focus;
    public static bool Interstitial;
    public adsUnity status
    {
        get;
        private set;
    }

    public static bool isFocus1;

    public static bool ShowSplash;
    public static bool ShowLoading;

    public static bool mase;
	public GameObject loadingDots;

	public GameObject blackScreen;
	public GameObject SplashImg;

	public AudioSource audsrc;
	public AudioClip snd1, snd2, snd3;

	private AsyncOperation async;

	public float cekaj1;
	public float cekaj2;
	public float cekaj3;

	public GameObject continueBtn;
	public GameObject LoadingGO;

    private void Awake()
    {
        isFocus1 = true;
        Screen.orientation = ScreenOrientation.Portrait;
        adsUnity.HideBanner();
        Interstitial = true;
        mase = true;
        
        // Level 0 marks the splash case; any other level index sets the loading flags instead.
        if (Application.loadedLevel == 0)
        {
            ShowSplash = true;   
            ShowLoading = false;
        }
        else
        {
            ShowSplash = false;
            ShowLoading = true;
        }
		continueBtn.SetActive(false);
    }

	IEnumerator UkljucujZvuke() {
		// The delays add up: with cekaj1 = 1, cekaj2 = 2 and cekaj3 = 3, the clips start at about
		// 1, 3 and 6 seconds, each at its own pitch.
		yield return new WaitForSeconds (cekaj1);
		audsrc.pitch = 0.82f;
		audsrc.PlayOneShot(snd1);
		yield return new WaitForSeconds (cekaj2);
		audsrc.pitch = 1.22f;
		audsrc.PlayOneShot(snd2);
		yield return new WaitForSeconds (cekaj3);
		audsrc.pitch = 1.0f;
		audsrc.PlayOneShot(snd3);
	}

    private void Start()
    {
		async = Application.LoadLevelAsync (1);
		// Keeps the loaded scene from replacing this one until a continue path sets the flag back
		// to true.
		async.allowSceneActivation = false;

		StartCoroutine(PocinjeLoading());
		StartCoroutine (UkljucujZvuke ());
		continueBtn.SetActive(false);
		LoadingGO.SetActive(true);
	}

	IEnumerator PocinjeLoading() {
		// About 12.1 seconds pass before the continue option appears: 10.1 s, then 1 s, then 1 s
		// of loading dots.
		yield return new WaitForSeconds (10.1f);
		blackScreen.SetActive (false);
		yield return new WaitForSeconds (1f);
		loadingDots.SetActive (true);
		yield return new WaitForSeconds (1f);
		loadingDots.SetActive (false);
		if (Application.isEditor) {
			continueBtn.SetActive(true);
		}
		if (!Application.isEditor) {
			// On a device, the Android activity's "prikaziContinue" method is called; in the
			// editor, continueBtn is shown instead.
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					obj_Activity.Call("prikaziContinue","");
				}
			}
		}
		LoadingGO.SetActive(false);
	}

	/// <summary>
	/// The string argument is ignored.
	/// </summary>
	public void nastaviContinueIzAS(string nesto) {
		Invoke ("OpenScene", 0.25f);
	}

	public void OpenScene() {
		async.allowSceneActivation = true;
	}

    public void InterstitialFun()
    {       
		if(!Application.isEditor) {
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					obj_Activity.Call("Eclipse_Reklame","SplashLok");
				}
			}
		}
		Debug.Log ("Pozvana reklama na ulaz");
		StartCoroutine (Waith ());
    }


	IEnumerator Waith() {
		yield return new WaitForSeconds (0.5f);
		Debug.Log ("Upali scenu");
		async.allowSceneActivation = true;
	}
}
