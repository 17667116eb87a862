/*
 * Builds a centred 6 by 4 grid of 24 positions spaced orthographicSize / deltaPoint apart. A
 * partial Fisher-Yates shuffle then moves a random set of active points to the front.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawmPoint : MonoBehaviour {
    public const int Counts=24;
    public List<Vector3> Points;
    [Range(0,10)]
    public float deltaPoint=5;
    public int active=9;
    public float deltaCenter=0.1f;
    [ContextMenu("Set List Point")]
    public void SetPoint()
    {
        float r = Camera.main.orthographicSize / deltaPoint;
        Points = new List<Vector3>();
        for (int j = 0; j < 6; j++)
            for (int k = 0; k < 4; k++)
            {
                // For example, size 5 and deltaPoint 5 give r = 1, with x from -2.5 to 2.5 and y
                // from -1.5 to 1.5.
                Vector3 pos = new Vector3((j - 2.5f) * (r), (k - 1.5f) * (r), 0);
                Points.Add(pos);
            }
        RandomBeginPoint();

    }
    public void RandomBeginPoint()
    {
        for (var i = 0; i < active; i++)
        {
            int r = Random.Range(i, Points.Count);
            var tmp = Points[r];
            Points[r] = Points[i];
            Points[i] = tmp;
        }
    }
    public Vector3 GetRandomPoint(int index)
    {
        // Draws from index active onward, swaps it into the given index and returns it. The old
        // point moves to the drawn slot.
        int r = Random.Range(active, Points.Count);
        var tmp = Points[r];
        Points[r] = Points[index];
        Points[index] = tmp;
        return tmp;

    }
    void Start () {
	
	}
}
