using UnityEngine;

/// <summary>
/// Decides whether to show an ad and stores its state in PlayerPrefs. The first call always returns
/// true.
/// </summary>
public class AdvertRandom : MonoBehaviour
{
	private static int max = 2;

	public static bool value
	{
		get
		{
			int num = PlayerPrefs.GetInt("AdRn0", 0);
			int num2 = PlayerPrefs.GetInt("AdRn1", AdvertRandom.max);
			int @int = PlayerPrefs.GetInt("AdRn2", 0);
			bool flag = @int == 0;
			bool result;
			if (flag)
			{
				PlayerPrefs.SetInt("AdRn0", 1);
				PlayerPrefs.SetInt("AdRn1", num2 + 1);
				PlayerPrefs.SetInt("AdRn2", @int + 1);
				result = true;
			}
			else
			{
				// After a true result, or when AdRn1 equals max, the result is forced false, so
				// true never comes twice in a row.
				bool flag2 = num == 1 || num2 == AdvertRandom.max;
				if (flag2)
				{
					num = 0;
				}
				else
				{
					// Chance of true is the call count over 300, clamped to 0.44–0.65. For
					// example, call 150 gives 0.5.
					num = ((Random.value >= 1f - Mathf.Clamp((float)@int / 300f, 0.44f, 0.65f)) ? 1 : 0);
				}
				bool flag3 = num == 0;
				if (flag3)
				{
					PlayerPrefs.SetInt("AdRn0", 0);
					PlayerPrefs.SetInt("AdRn1", (AdvertRandom.max + num2 - 1) % AdvertRandom.max);
				}
				else
				{
					PlayerPrefs.SetInt("AdRn0", 1);
					PlayerPrefs.SetInt("AdRn1", num2 + 1);
				}
				PlayerPrefs.SetInt("AdRn2", @int + 1);
				result = (num == 1);
			}
			return result;
		}
	}

	private void Test()
	{
		int num = 0;
		int num2 = 100;
		string text = string.Empty;
		PlayerPrefs.SetInt("AdRn0", 0);
		PlayerPrefs.SetInt("AdRn1", AdvertRandom.max);
		PlayerPrefs.SetInt("AdRn2", 0);
		for (int i = 0; i < num2; i++)
		{
			bool value = AdvertRandom.value;
			text += ((!value) ? "0" : "1");
			bool flag = value;
			if (flag)
			{
				num++;
			}
		}
		Debug.Log(text);
		Debug.Log("p = " + (float)num / (float)num2);
	}

	private void Start()
	{
	}
}
