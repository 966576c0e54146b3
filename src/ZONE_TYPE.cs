/// <summary>
/// Zones that can be unlocked; CAVE is the only one.
/// </summary>
public enum ZONE_TYPE
{
	CAVE
}
