/// <summary>
/// Three choices: None (zero, the default), RemoveRunningProperty and DontAddCurrentProperty.
/// </summary>
public enum GoDuplicatePropertyRuleType
{
	None,
	RemoveRunningProperty,
	DontAddCurrentProperty
}
