/*
 * Twinkle effect tilted 90 degrees about X and spun about Y, with its scale pulsing between 0.25
 * and 0.75 of the starting size. It runs on real time, so a zero time scale does not stop it.
 */
using System;
using UnityEngine;

public class BlinkStarY : MonoBehaviour
{
	private Vector3 size;

	private float offset;

	private void Start()
	{
		this.offset = UnityEngine.Random.value;
		this.size = base.transform.localScale;
	}

	private void Update()
	{
		this.transform.localRotation = Quaternion.Euler(new Vector3(90f, Time.realtimeSinceStartup * 3.14f * 10f * this.offset, 0f));
		this.transform.localScale = this.size * (0.5f + Mathf.Sin(this.offset * 10f + Time.realtimeSinceStartup * 3.14f) / 4f);
	}
}
