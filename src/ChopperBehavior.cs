/*
 * Each Awake makes this component the static instance; playerIsKilled is a public flag.
 */
using UnityEngine;

public class ChopperBehavior : MonoBehaviour
{
	public static ChopperBehavior instance;

	public bool playerIsKilled;

	void Awake()
	{
		instance = this;
	}
}
