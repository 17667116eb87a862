/// <summary>
/// Two smoothing choices, Lerp or Slerp; Lerp is zero, so it is the default.
/// </summary>
public enum GoSmoothingType
{
	Lerp,
	Slerp
}
