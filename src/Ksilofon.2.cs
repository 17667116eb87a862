using UnityEngine;

/// <summary>
/// Holds a RectTransform reference only. It has no behaviour of its own.
/// </summary>
public class Ksilofon : MonoBehaviour {
    public RectTransform pozicija;
    // Use this for initialization
    void Awake () {
	
	}
	
	void Start () {
	
	}
}
