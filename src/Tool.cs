/// <summary>
/// Six tool choices, Bucket through Ereaser, numbered 0 to 5.
/// </summary>
public enum Tool
{
	Bucket,
	Spray,
	Marker,
	Brush,
	Texture,
	Ereaser
}
