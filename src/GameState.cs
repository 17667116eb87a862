/// <summary>
/// Three values: None (zero, the default), SelectionStarted and Animating.
/// </summary>
public enum GameState
{
	None,
	SelectionStarted,
	Animating
}
