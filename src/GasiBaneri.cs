/*
 * Hides the ad banner 0.3 seconds after this object awakes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GasiBaneri : MonoBehaviour {

	void Awake () {
        StartCoroutine("WaithBanner");
	}

    IEnumerator WaithBanner()
    {
        yield return new WaitForSeconds(.3f);
        adsUnity.HideBanner();
    }
}
