/// <summary>
/// The debug switches; every scene has one.
/// </summary>
public class DebugManager : SingletonBehaviour<DebugManager>
{
	public static bool SWRVE_ON = true;

	public bool adColonyAdsState;
	public bool adColony_debug;
	public bool adColony_debugZone;
	public bool debug_mode;
	public bool gasDebug;
	public bool gpgDebug;
	public bool sending_to_swrve_revenueInfo;
	public bool shop_debug;
}
