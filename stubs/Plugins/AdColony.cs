// Stand-in for AdColony ads: not the real plugin; ads exist only when a test gives them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public static event Action<bool, string, int> OnV4VCResult;
	public static event Action<bool> OnVideoFinished;
	public static event Action<bool, string> OnAdAvailabilityChange;

	static readonly Dictionary<string, KeyValuePair<string, int>> ads = new();

	public static void Configure(string version, string appId, params string[] zoneIds)
	{
		Debug.Log("AdColony: Configure " + version + " " + appId + " " + string.Join(",", zoneIds ?? []));
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		Debug.Log("AdColony: IsV4VCAvailable " + zoneId);
		return ads.ContainsKey(zoneId ?? "");
	}

	public static void ShowV4VC(bool popup, string zoneId)
	{
		Debug.Log("AdColony: ShowV4VC " + zoneId);
		bool played = ads.Remove(zoneId ?? "", out var ad);
		OnVideoFinished?.Invoke(played);
		OnV4VCResult?.Invoke(played, played ? ad.Key : "", ad.Value);
	}

	// Test-only: gives the zone one ad rewarding amount of rewardName.
	public static void GiveAd(string zoneId, string rewardName, int amount)
	{
		ads[zoneId] = new(rewardName, amount);
		OnAdAvailabilityChange?.Invoke(true, zoneId);
	}

	// Test-only: clears ads and events.
	public static void Reset()
	{
		ads.Clear();
		OnV4VCResult = null;
		OnVideoFinished = null;
		OnAdAvailabilityChange = null;
	}
}
