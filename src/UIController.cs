/// <summary>
/// First-entry flag of the jump mini-game, set by the mini-games menu before its scene loads.
/// </summary>
public class UIController
{
	public static bool prviUlaz;
}
