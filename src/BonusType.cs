/// <summary>
/// A flag set of bonuses: None is zero and DestroyWholeRowColumn is bit one.
/// </summary>
[System.Flags]
public enum BonusType
{
	None = 0,
	DestroyWholeRowColumn = (1 << 0)
}
