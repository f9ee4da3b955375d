using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The endless road: the part the player has passed moves ahead of the last one.
/// </summary>
public class WorldManager : MonoBehaviour
{
	public static WorldManager instance;

	public bool sunset;

	/** road parts in order along z */
	public List<PartParametrs> parts;

	public float partLength = 100;

	public PartParametrs currentNode
	{
		get { return parts[0]; }
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		foreach (PartParametrs part in parts)
			part.SetUp();
	}

	public void moveToNextNode()
	{
		PartParametrs passed = parts[0];
		parts.RemoveAt(0);
		passed.transform.position = parts[parts.Count - 1].transform.position + Vector3.forward * partLength;
		parts.Add(passed);
		passed.SetUp();
	}
}
