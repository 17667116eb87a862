using UnityEngine;

/// <summary>
/// Serializable so brush settings can be edited inline in the Inspector.
/// </summary>
[System.Serializable]
public class BrushTool{
	public float hardness; //value from 0f - 1f
	public float width = 1f; //Width in pixels
	public float spacing = 10f;//Distance in pixels the brush keeps between consecutive splats while dragging
	public BrushTool(){ 

	}
}
