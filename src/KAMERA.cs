/*
 * Forces the main camera to a width-over-height aspect, 9:16 by default, on Awake.
 */
using UnityEngine;
using UnityEngine.UI; //For canvases, etc.

public class KAMERA : MonoBehaviour
{
	public float width = 9;
	public float height = 16;

	void Awake()
	{
		Camera.main.aspect = width / height;
	}
}
