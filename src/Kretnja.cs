using UnityEngine;

public class Kretnja : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        // All traffic shares the static speed, so setting SpeedPr to 0 stops every car at once.
        float step = CarControl.SpeedPr * Time.deltaTime;
        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector2(this.transform.position.x, -3), step);
	}
}
