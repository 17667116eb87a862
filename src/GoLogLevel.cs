/// <summary>
/// Four log levels in the order None, Info, Warn, Error; None is zero, so it is the default.
/// </summary>
public enum GoLogLevel
{
	None,
	Info,
	Warn,
	Error
}
