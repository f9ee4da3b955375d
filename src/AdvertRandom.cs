/*
 * Decides whether to show an ad each time value is read, keeping three PlayerPrefs entries: the
 * last result (AdRn0), a counter (AdRn1) and the total reads (AdRn2). The first read always
 * returns true; after that, a true result forces the next read to be false.
 */
using UnityEngine;

public class AdvertRandom : MonoBehaviour
{
	private static int max = 2;

	public static bool value
	{
		get
		{
			int shown = PlayerPrefs.GetInt("AdRn0", 0);
			int showCounter = PlayerPrefs.GetInt("AdRn1", AdvertRandom.max);
			int calls = PlayerPrefs.GetInt("AdRn2", 0);
			bool result;
			if (calls == 0)
			{
				PlayerPrefs.SetInt("AdRn0", 1);
				PlayerPrefs.SetInt("AdRn1", showCounter + 1);
				PlayerPrefs.SetInt("AdRn2", calls + 1);
				result = true;
			}
			else
			{
				// No ad right after a shown one, or when the counter equals max.
				if (shown == 1 || showCounter == AdvertRandom.max)
				{
					shown = 0;
				}
				else
				{
					// The chance of showing is calls/300 clamped to 0.44..0.65; for example, 150
					// calls gives 0.5.
					shown = ((Random.value >= 1f - Mathf.Clamp(calls / 300f, 0.44f, 0.65f)) ? 1 : 0);
				}
				if (shown == 0)
				{
					PlayerPrefs.SetInt("AdRn0", 0);
					PlayerPrefs.SetInt("AdRn1", (AdvertRandom.max + showCounter - 1) % AdvertRandom.max);
				}
				else
				{
					PlayerPrefs.SetInt("AdRn0", 1);
					PlayerPrefs.SetInt("AdRn1", showCounter + 1);
				}
				PlayerPrefs.SetInt("AdRn2", calls + 1);
				result = (shown == 1);
			}
			return result;
		}
	}

	/// <summary>
	/// Resets all three counters, reads value 100 times, then logs the 0/1 sequence and the share
	/// of true results.
	/// </summary>
	private void Test()
	{
		int shownCount = 0;
		int calls = 100;
		string text = string.Empty;
		PlayerPrefs.SetInt("AdRn0", 0);
		PlayerPrefs.SetInt("AdRn1", AdvertRandom.max);
		PlayerPrefs.SetInt("AdRn2", 0);
		for (int i = 0; i < calls; i++)
		{
			bool value = AdvertRandom.value;
			text += ((!value) ? "0" : "1");
			if (value)
			{
				shownCount++;
			}
		}
		Debug.Log(text);
		Debug.Log("p = " + (float)shownCount / calls);
	}

	private void Start()
	{
	}
}
