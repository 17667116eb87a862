/*
 * Stretches the sprite tagged Background so it fills the main orthographic camera's view.
 */
using UnityEngine;

public class scene_start : MonoBehaviour {

	// Use this for initialization

	void Start () {
		GameObject background = GameObject.FindGameObjectWithTag("Background");
		SpriteRenderer sr = background.GetComponent<SpriteRenderer>();

		float height = Camera.main.orthographicSize * 2.0f;
		// A size of 5 on a 1920 by 1080 screen gives 10 by about 17.8 world units.
		float width = height / Screen.height * Screen.width;
		sr.transform.localScale = new Vector3(width / sr.sprite.bounds.size.x, height / sr.sprite.bounds.size.y, 1);
	}
}
