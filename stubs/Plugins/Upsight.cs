// Stand-in for Upsight: not the real plugin; calls are only logged and counted.
using UnityEngine;

public static class Upsight
{
	// Test-only: how many times requestAppOpen was called.
	public static int appOpenRequests;

	public static void init(string token, string secret, string x) => Debug.Log("Upsight: init " + token);

	public static void requestAppOpen()
	{
		appOpenRequests++;
		Debug.Log("Upsight: requestAppOpen");
	}

	// Test-only: clears the count.
	public static void Reset() => appOpenRequests = 0;
}
