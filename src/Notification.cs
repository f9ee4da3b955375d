/*
 * Hides and removes the first notice, then shows the one that is now first; an empty list does
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Notices shown one after another.
/// </summary>
public class Notification : SingletonBehaviour<Notification>
{
	public List<GameObject> notices = new List<GameObject>();

	public void Dequeue()
	{
		if (notices.Count > 0)
		{
			notices[0].SetActive(false);
			notices.RemoveAt(0);
		}
		if (notices.Count > 0)
			notices[0].SetActive(true);
	}
}
