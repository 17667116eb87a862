/// <summary>
/// Holds the same five members as Swipe, in the same order and with the same values.
/// </summary>
public enum Swiper
{
	None,
	Up,
	Down,
	Left,
	Right
}
