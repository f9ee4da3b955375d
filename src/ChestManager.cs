using UnityEngine;

/// <summary>
/// The pool of chests: an inactive chest is free.
/// </summary>
public class ChestManager : SingletonBehaviour<ChestManager>
{
	public ChestBehaviour[] chests;

	public GameObject GetFree(ChestType type)
	{
		foreach (ChestBehaviour chest in chests)
		{
			if (chest.type == type && !chest.gameObject.activeSelf)
			{
				chest.gameObject.SetActive(true);
				return chest.gameObject;
			}
		}
		return null;
	}
}
