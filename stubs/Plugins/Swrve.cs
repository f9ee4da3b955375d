// Stand-in for Swrve analytics: not the real plugin; events are only recorded.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Swrve
{
	public static List<KeyValuePair<string, Dictionary<string, string>>> sentEvents = new();

	public static void NamedEvent(string name, Dictionary<string, string> payload)
	{
		var copy = new Dictionary<string, string>(payload ?? new());
		Debug.Log("Swrve: NamedEvent " + name + " {" + string.Join(", ", copy.Select(kv => kv.Key + "=" + kv.Value)) + "}");
		sentEvents.Add(new(name, copy));
	}

	// Test-only: clears the recorded events.
	public static void Reset() => sentEvents.Clear();
}
