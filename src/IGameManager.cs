/// <summary>
/// ManagerStatus gives three states, and IGameManager requires a read-only status and a Startup
/// method.
/// </summary>
public enum ManagerStatus
{
	Shutdown,
	Initializing,
	Started
}
public interface IGameManager
{
	ManagerStatus status
	{
		get;
	}
	void Startup();
}
