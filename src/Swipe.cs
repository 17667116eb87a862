/// <summary>
/// Four swipe directions plus None, which is zero and so the default.
/// </summary>
public enum Swipe
{
	None,
	Up,
	Down,
	Left,
	Right
}
