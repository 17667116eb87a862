/// <summary>
/// A contract that exposes only a read-only propertyName string.
/// </summary>
public interface IGenericProperty
{
	string propertyName
	{
		get;
	}
}
