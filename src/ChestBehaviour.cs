using UnityEngine;

/// <summary>
/// A chest on the road.
/// </summary>
public class ChestBehaviour : MonoBehaviour
{
	public ChestType type;

	/** a crane's load hangs this high over its node */
	public float craneHeight = 3;

	public void SetUpCrain(Transform node)
	{
		transform.position = node.position + Vector3.up * craneHeight;
	}

	public void SetUpDrum(Transform node)
	{
		transform.position = node.position;
	}

	// Back to the pool.
	public void DischargeChest()
	{
		gameObject.SetActive(false);
	}
}
