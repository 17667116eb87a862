/// <summary>
/// Seven options: None, Samples2 through Samples32, then RotatedDisc, numbered 0 to 6.
/// </summary>
public enum Samples
{
	None,
	Samples2,
	Samples4,
	Samples8,
	Samples16,
	Samples32,
	RotatedDisc
}
