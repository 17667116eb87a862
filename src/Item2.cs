public enum GameState
{
	None,
	SelectionStarted,
	Animating
}

public enum Direction
{
	Left,
	Right,
	Up,
	Down
}

public enum GoDuplicatePropertyRuleType
{
	None,
	RemoveRunningProperty,
	DontAddCurrentProperty
}

/// <summary>
/// Each bonus is a separate bit, so bonuses can be combined with bitwise OR.
/// </summary>
[System.Flags]
public enum BonusType
{
	None = 0,
	DestroyWholeRowColumn = (1 << 0)
}
