/*
 * Awake publishes the instance; load indexes each car by its Parametrs.prefabId, and the indexer
 * reads that map, throwing for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The car prefabs, by their prefab id.
/// </summary>
public class CarPrefabsContainer : MonoBehaviour
{
	public static CarPrefabsContainer instance;

	public GameObject[] cars;

	Dictionary<int, GameObject> byId = new Dictionary<int, GameObject>();

	void Awake()
	{
		instance = this;
	}

	public void load()
	{
		byId.Clear();
		// With duplicate ids the later car wins.
		foreach (GameObject car in cars)
			byId[car.GetComponent<Parametrs>().prefabId] = car;
	}

	public GameObject this[int prefabId]
	{
		get { return byId[prefabId]; }
	}
}
