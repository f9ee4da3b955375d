using System;
using UnityEngine;

/// <summary>
/// An event that happens once a day.
/// </summary>
public class SingleEventPerDay
{
	string key;

	public SingleEventPerDay(string name)
	{
		key = "SingleEventPerDay" + name;
	}

	public bool Available
	{
		get { return PlayerPrefs.GetString(key) != DateTime.Today.ToString("yyyy-MM-dd"); }
	}

	public void Consume()
	{
		PlayerPrefs.SetString(key, DateTime.Today.ToString("yyyy-MM-dd"));
	}
}
