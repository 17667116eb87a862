using UnityEngine;

public class ClockHome : MonoBehaviour
{
    public float speed = 120;

	// Update is called once per frame
	void Update ()
    {
        gameObject.transform.Rotate(new Vector3(0, 0, speed * Time.deltaTime));
	}
}
