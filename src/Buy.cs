using System;
using UnityEngine;

/// <summary>
/// The buy panel; while it shows, Hide closes it.
/// </summary>
public class Buy : MonoBehaviour
{
	public static Action Hide;

	void OnEnable()
	{
		Hide += Close;
	}

	void OnDisable()
	{
		Hide -= Close;
	}

	void Close()
	{
		gameObject.SetActive(false);
	}
}
