/// <summary>
/// Two loop modes: RestartFromBeginning, which is zero and so the default, and PingPong.
/// </summary>
public enum GoLoopType
{
	RestartFromBeginning,
	PingPong
}
