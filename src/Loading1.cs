/*
 * Shows a loading bar and starts loading scene 1 after a short wait. Awake sets the same static
 * flags as Loading.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;



public class Loading1 : MonoBehaviour {
	
	
    public Image LoadBar;
	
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




    // Use this for initialization
    private void Awake()
    {
        isFocus1 = true;
        Screen.orientation = ScreenOrientation.Portrait;
        adsUnity.HideBanner();
        Interstitial = true;
        mase = true;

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

	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine (Waith (0));
		
	}
	
	// Update is called once per frame
	void Update () {

        // fillAmount is clamped to 0..1, so the bar fills in about one second and then stays full.
        LoadBar.fillAmount += Time.deltaTime;
    }

	IEnumerator Waith (float time) {
        yield return new WaitForSeconds(1.5f);
        // Starts after 1.5 s. allowSceneActivation keeps its default, so the scene activates as
        // soon as loading ends.
        yield return Application.LoadLevelAsync(1);
		}

}
