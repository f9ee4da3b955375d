using UnityEngine;

/// <summary>
/// An upgrade with one value per level; the level bought is saved.
/// </summary>
public class Ability
{
	string key;
	int[] values;

	public Ability(string key, params int[] values)
	{
		this.key = key;
		this.values = values;
	}

	public int currentVal()
	{
		return values[Mathf.Clamp(PlayerPrefs.GetInt(key, 0), 0, values.Length - 1)];
	}
}
