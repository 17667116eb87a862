/*
 * Hides the banner ad through adsUnity when this object starts.
 */
using UnityEngine;

public class banner : MonoBehaviour
{
    void Start() {
	adsUnity.HideBanner();
	}
}
