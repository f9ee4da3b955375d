/// <summary>
/// Kind of chest: a crane load hung over its node, or a drum on it.
/// </summary>
public enum ChestType
{
	damage_crane,
	drum
}
