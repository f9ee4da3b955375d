/*
 * Static settings read by the plugin code. They hold the app version forwarded from
 * GlobalProperties, per-service ids, keys and signatures, and lookup tables from reward names or
 * leaderboard types to zone and leaderboard ids.
 */
using System.Collections.Generic;
using UnityEngine;
public class PluginsConfiguration {
	
	public static string applicationVersion
	{
		get
		{
			// Read from GlobalProperties on every access, so that singleton must exist when this
			// is called.
			return SingletonBehaviour<GlobalProperties>.instance.AppVersion;
		}
	}
	
	#region AdColony
	
	public static readonly string adColonyAppID = "YOUR_ADCOLONY_APP_ID";
	/// <summary>
	/// Keyed by reward name. The indexer throws KeyNotFoundException for a name not listed here.
	/// readonly only fixes the reference, so entries can still be changed at run time.
	/// </summary>
	public static readonly Dictionary<string,string> adColonyZones = new Dictionary<string, string>() {
		{"healthPack", "YOUR_ADCOLONY_ZONE_HEALTHPACK"},
		{"fuelUp", "YOUR_ADCOLONY_ZONE_FUELUP"},
		{"cash", "YOUR_ADCOLONY_ZONE_CASH"},
		{"nitro", "YOUR_ADCOLONY_ZONE_NITRO"},
		{"shield", "YOUR_ADCOLONY_ZONE_SHIELD"},
		{"test", "YOUR_ADCOLONY_ZONE_TEST"}
	};
	#endregion AdColony
	#region UnityAds
	
	public static readonly string UnityAds = "YOUR_UNITY_ADS_GAME_ID";
	#endregion UnityAds
	
	
	//chartboost
	public static readonly string chartBoostIOSAppId = "YOUR_CHARTBOOST_IOS_APP_ID";
	public static readonly string chartBoostIOSAppSig = "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";
	public static readonly string chartBoostAndroidAppId = "YOUR_CHARTBOOST_ANDROID_APP_ID";
	public static readonly string chartBoostAndroidAppSig = "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";
	
	//Credentials from FLURRY
    public static readonly string flurryAppIDAndroid = "YOUR_FLURRY_ANDROID_API_KEY";
    public static readonly string flurryAppIDiOS = "YOUR_FLURRY_IOS_API_KEY";

	public static readonly string upsightTokenAndroid = "YOUR_UPSIGHT_ANDROID_TOKEN";
	public static readonly string upsightSecretAndroid = "YOUR_UPSIGHT_ANDROID_SECRET";

	public static readonly string upsightTokeniOS = "YOUR_UPSIGHT_IOS_TOKEN";
	public static readonly string upsightSecretiOS = "YOUR_UPSIGHT_IOS_SECRET";

	
	/// <summary>
	/// Keyed by leaderboard type. GameServiceLeaderboards reads the SPEED entry to open that board,
	/// and a type without an entry would throw on lookup.
	/// </summary>
	public static readonly Dictionary<GameServiceLeaderboards.LeaderboardsType, string> gpgLeaderboards = new Dictionary<GameServiceLeaderboards.LeaderboardsType, string>()
	{
		{GameServiceLeaderboards.LeaderboardsType.SCORE,"YOUR_GPG_LEADERBOARD_SCORE_ID"},
		{GameServiceLeaderboards.LeaderboardsType.SPEED,"YOUR_GPG_LEADERBOARD_SPEED_ID"}
	};
}
