// Stand-in for MobileAppTracking (MAT): not the real plugin; measurements are only recorded.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public struct MATItem
{
	public string attribute1, attribute2, attribute3, attribute4;
}

public static class MATBinding
{
	public static List<string> measured = new();

	public static void MeasureActionWithEventItems(string eventId, MATItem[] items, int itemCount,
		string refId, double revenue, string currency, int transactionState, string receipt, string receiptSignature)
	{
		string entry = eventId + " " + refId + " " + revenue.ToString(CultureInfo.InvariantCulture) + " " + currency;
		Debug.Log("MATBinding: MeasureActionWithEventItems " + entry);
		measured.Add(entry);
	}

	// Test-only: clears the recorded measurements.
	public static void Reset() => measured.Clear();
}
