/// <summary>
/// The one payload kind PayloadsAssembler.From_Params is asked for.
/// </summary>
public enum PayloadsType
{
	CURRENT_LEVEL
}
