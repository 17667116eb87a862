/// <summary>
/// Look-at choices: nothing, the next path node, or a target transform.
/// </summary>
public enum GoLookAtType
{
	None,
	NextPathNode,
	TargetTransform
}
