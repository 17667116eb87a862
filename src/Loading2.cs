using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;



public class Loading2 : MonoBehaviour {

	
	
    public Image LoadBar;

    

    // Use this for initialization
    private void Awake()
    {
       
        Screen.orientation = ScreenOrientation.Portrait;
        adsUnity.HideBanner();
      

	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine (Waith (0));
		
	}
	
	// Update is called once per frame
	void Update () {

        LoadBar.fillAmount += Time.deltaTime;
    }

	/// <summary>
	/// Same pattern as Loading1, but it waits 2.5 s and loads scene 12. The bar is already full by
	/// then.
	/// </summary>
	IEnumerator Waith (float time) {
        yield return new WaitForSeconds(2.5f);
        yield return Application.LoadLevelAsync(12);
		}

}
