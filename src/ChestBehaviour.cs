using UnityEngine;

/// <summary>
/// A chest on the road.
/// </summary>
public class ChestBehaviour : MonoBehaviour
{
	public ChestType type;

	/** a crane's load hangs this high over its node */
	public float craneHeight = 3;

	// Placed on its node, it travels with the road part.
	public void SetUpCrain(Transform node)
	{
		transform.parent = node;
		transform.localPosition = Vector3.up * craneHeight;
	}

	public void SetUpDrum(Transform node)
	{
		transform.parent = node;
		transform.localPosition = Vector3.zero;
	}

	// Off the road for good: the pool keeps a free copy in its place.
	public void DischargeChest()
	{
		gameObject.SetActive(false);
		ChestBehaviour[] chests = SingletonBehaviour<ChestManager>.instance.chests;
		chests[System.Array.IndexOf(chests, this)] = ((GameObject)Instantiate(gameObject)).GetComponent<ChestBehaviour>();
		Destroy(gameObject);
	}
}
