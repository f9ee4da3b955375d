/*
 * A saved achievement flag: have reads true only when its key stores exactly 1.
 */
using UnityEngine;

public class Achievement
{
	string key;

	public string GoogleHash;

	public Achievement(int index)
	{
		key = "achievement" + index;
		GoogleHash = "YOUR_GPG_ACHIEVEMENT_" + index;
	}

	public bool have
	{
		get { return PlayerPrefs.GetInt(key) == 1; }
		set { PlayerPrefs.SetInt(key, value ? 1 : 0); }
	}
}
