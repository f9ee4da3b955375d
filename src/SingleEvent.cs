using UnityEngine;

/// <summary>
/// An event that happens once for good.
/// </summary>
public class SingleEvent
{
	string key;

	public SingleEvent(string name)
	{
		key = "SingleEvent" + name;
	}

	public void Consume()
	{
		PlayerPrefs.SetInt(key, 1);
	}
}
