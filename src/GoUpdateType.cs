/// <summary>
/// Four update timing options, numbered 0 to 3 in the order declared.
/// </summary>
public enum GoUpdateType
{
	Update,
	LateUpdate,
	FixedUpdate,
	TimeScaleIndependentUpdate
}
