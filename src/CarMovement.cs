using UnityEngine;

/// <summary>
/// Drives the car forward at speed, faster under turbo, and across to its track.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CarMovement : MonoBehaviour
{
	public float speed;

	/** track number 0,1,2,3 */
	public int track = 2;

	public bool steerBlock;

	/** turbo is on until nitro runs out or it is ended */
	public bool turboLocked;

	/** 0..1, easing in and out with the turbo */
	[HideInInspector]
	public float turbo;

	/** extra speed at full turbo, e.g. 0.5 is half as fast again */
	public float turboBonus = 0.5f;

	/** how quickly the car closes on its track's x */
	public float strafeSpeed = 8.5f;

	bool dead;

	public static float TrackToX(int track)
	{
		return -3.75f + 2.5f * track;
	}

	public float getTurboBonusMultiply()
	{
		return turbo * turboBonus;
	}

	public void EndTurbo()
	{
		turboLocked = false;
	}

	public void setLive()
	{
		dead = false;
	}

	public void setDeath()
	{
		dead = true;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	void FixedUpdate()
	{
		if (turboLocked)
		{
			SingletonBehaviour<PlayerManager>.instance.Nitro.burn(Time.fixedDeltaTime);
			if (SingletonBehaviour<PlayerManager>.instance.Nitro.isEmpty)
				EndTurbo();
		}
		turbo = Mathf.Lerp(turbo, turboLocked ? 1 : 0, 5 * Time.fixedDeltaTime);
		if (!turboLocked && turbo < 0.001f)
			turbo = 0;

		if (dead)
			return;

		Rigidbody body = GetComponent<Rigidbody>();
		body.velocity = new Vector3(
			(TrackToX(track) - transform.position.x) * strafeSpeed,
			body.velocity.y,
			speed * (1 + getTurboBonusMultiply()));
	}
}
