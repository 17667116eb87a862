using UnityEngine;

public class PutSkripta : MonoBehaviour {
    public static float Speed;
	// Use this for initialization
	void Start () {
        Speed = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
        // Offset grows with Time.time, so the road scrolls continuously; Speed 0 resets it to a
        // still offset.
        Vector2 offset = new Vector2(0, Time.time * (-Speed));
        GetComponent<Renderer>().material.mainTextureOffset = offset;
	
	}
}
