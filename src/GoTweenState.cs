/// <summary>
/// Tween states; Running is zero, so an unset field reads as Running.
/// </summary>
public enum GoTweenState
{
	Running,
	Paused,
	Complete,
	Destroyed
}
