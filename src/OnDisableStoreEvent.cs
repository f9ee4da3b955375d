/*
 * Component whose Start and Update bodies are empty, so it adds no runtime behaviour.
 */
using UnityEngine;

public class OnDisableStoreEvent : MonoBehaviour {
	void Start () {
	}

	void Update () {
	}
}
