/*
 * Moves a chased truck through its Rigidbody without physics forces. Update calls ActionChase with
 * an offset of 15, which nudges speedMultipler so the truck settles about 15 units ahead of the
 * player's car. FixedUpdate moves the truck forward by _velocity times speedMultipler. It steers x
 * toward the current track, or along a sine path once escape begins, and sets yaw and roll from
 * the strafe motion. When the truck first aligns with its target spot, the escape sequence
 * schedules the level finish, speeds the truck up, stops mob generation and destroys the truck.
 */
using System.Collections;
using UnityEngine;

public class ThiefTruckMovement : MonoBehaviour
{
	/** get navigator */
	private Rigidbody _rigidbody;

	/** track number 0,1,2,3 */
	public int currentTrack = 2;

	/** speed of changing tracks - x / sec */
	public float strafeSpeed = 8.5f;

	/** rotation on Y axes every one strafe speed */
	public float yRotationFactor = 2.75f;

	/** rotation on Z axes every one of change */
	public float zRotationFactor = 3.5f;

	/** vars for rotaion */
	private float currentStrafeVelocity;    
	/// <summary>
	/// Strafe velocity from the previous physics step, used to find how much it changed.
	/// </summary>
	private float previousStrafeVelocity;   
	/// <summary>
	/// Holds -1, 0 or 1 after each position step and drives the roll.
	/// </summary>
	private float strafeVelocityChange;     
	private float smoothedStrafeVelocityChange;		
	/// <summary>
	/// Velocity state that SmoothDamp keeps for the smoothed roll.
	/// </summary>
	private float smoothedStrafeVelocityChangeVelocity; 
	private float xRotationVelocity;	

	/** freeze velocity */
	public bool freezeVelocity = false;
	
	/** Current speed for automatic navigate */
	public float speedMultipler = 1.0f;

	/** property ratio from actual player`s speed and thief speed */
	public float SpeedRatio
	{
		// Example: a truck at 60 and a player at 50 in z give 1.2. The absolute value keeps the
		// ratio positive.
		get 
		{ 
			// A stopped player reports a ratio of 0, so the player's z velocity is never a zero
			// divisor.
			if (SingletonBehaviour<PlayerManager>.instance.carMovement.GetComponent<Rigidbody>().velocity.z == 0)
				return 0;
			else
				return Mathf.Abs(_rigidbody.velocity.z / SingletonBehaviour<PlayerManager>.instance.carMovement.GetComponent<Rigidbody>().velocity.z);
		}
	}

	/// <summary>
	/// Base forward speed in units per second, scaled by speedMultipler on each physics step.
	/// </summary>
	private float _velocity = 50.0f;

	/** velocity property */
	public float velocity
	{
		get
		{
			return _velocity;
		}
		// Writes are ignored while freezeVelocity is set.
		set
		{
			if (!freezeVelocity)
				_velocity = value;
		}
	}

	/// <summary>
	/// True when a track change may start; it stays false for 0.5 s after each change.
	/// </summary>
	private bool changeDelay = true;

    /** follow nitro flag */
    private bool followNitro;

    /** link on nitro object */
    public GameObject nitroObject;

	void Awake()
	{
		_rigidbody = this.GetComponent<Rigidbody>();
	}

	void Update()
	{
		// Example: player at z 100 and truck at z 120 give 100 - 120 + 15 = -5, so the truck is
		// too far ahead and slows down.
		ActionChase(15f);
	}

	void FixedUpdate()
	{
		// Position must be computed first, because it updates the strafe values that the rotation
		// step reads.
		_rigidbody.MovePosition(CalculateDesiredPosition());

		_rigidbody.MoveRotation(CalculateDesiredRotation());
	}

	/** Need for hoopers behaviour */
	private float HowFarIsPlayer()
	{
		// Positive when the player is ahead of the truck in z.
		return SingletonBehaviour<PlayerManager>.instance.carMovement.transform.position.z - transform.position.z;
	}

	/** change current tracj */
	public void ChangeTrack(int direction)
	{
		// Requests made during the cooldown are dropped, not queued.
		if (changeDelay)
		{
			changeDelay = false;
			StartCoroutine(DelayChangeTrack(direction));
		}
	}

	/** delay change track */
	private IEnumerator DelayChangeTrack(int dir)
	{
		// Moves one track in the sign's direction and clamps to 0–3. Mathf.Sign returns 1 for 0,
		// so a direction of 0 moves up. Example: track 3 with direction 1 stays 3.
		currentTrack = Mathf.Clamp(currentTrack + (int)Mathf.Sign(dir), 0, 3);
		yield return new WaitForSeconds(0.5f);
		changeDelay = true;
	}

	/** Adjust speed to player */
	public void SpeedUp(float val = 0.1f)
	{
		// Speed changes only while time runs at more than half speed; the 0.5 limit also gates
		// SpeedDown.
		if (Time.timeScale > 0.5f)
			speedMultipler += val;
	}

	/** Adjust speed to player */
	public void SpeedDown(float val = 0.1f)
	{
		SpeedUp(-val);
	}

	/// <summary>
	/// Uses an offset of -2, or -15 when the player's turbo is locked, so the truck aims for 2 or
	/// 15 units behind the player.
	/// </summary>
	public void ActionPursuit()
	{
		if (!SingletonBehaviour<PlayerManager>.instance.carMovement.turboLocked)
			ActionChase(-2f);
		else
			ActionChase(-15f);
	}

	/** Catchup with target */
	public void ActionAlign(float extraValue = 0)
	{
		// Only reached within 0.3 units of the target spot; a fine 0.01 step pulls the speed ratio
		// toward 1.
		if (SpeedRatio < 1 && HowFarIsPlayer() + extraValue < 0)
			SpeedUp(0.01f);
		if (SpeedRatio > 1 && HowFarIsPlayer() + extraValue > 0)
			SpeedDown(0.01f);
        // followNitro is set just after, so the escape starts only on the first alignment.
        if (!followNitro)
            TheGreatEscapeProcedure();

		followNitro = true;
	}

	/** Adjust speed to stay nearby with player */
	public void ActionChase(float extraValue = 0)
	{
		// Does nothing until the player's car exists.
		if (SingletonBehaviour<PlayerManager>.instance.carMovement == null) return;

		float distance = HowFarIsPlayer() + extraValue;

		// More than 4 units past the target the truck drops back; more than 4 units short it
		// catches up. Within 0.3 it aligns, and between 0.3 and 4 no change is made.
		if (distance < -4)
			ActionBeOvertaken();
		else if (distance > 4)
			ActionOvertake();
		else
		{
			if (distance < .3f && distance > -.3f)
				ActionAlign(extraValue);
		}
	}

	/** Action overtake */
	public void ActionOvertake()
	{
		// Speeds up only while the truck is less than 5 units ahead of the player, and slows
		// whenever the ratio is above 1.3.
		if (SpeedRatio < 1.3f && HowFarIsPlayer() > -5)
			SpeedUp(0.01f);
		if (SpeedRatio > 1.3f)
			SpeedDown(0.01f);
	}

	/** Action be overtaken */
	public void ActionBeOvertaken()
	{
		// Slows while the player is less than 10 units ahead and the ratio is above 0.9. It speeds
		// up whenever the ratio drops below 0.9.
		if (SpeedRatio > 0.9f && HowFarIsPlayer() < 10)
			SpeedDown(0.01f);
		if (SpeedRatio < 0.9f)
			SpeedUp(0.01f);
	}

	/** try get away from player */
	public void TheGreatEscapeProcedure()
	{
		// Both coroutines run on this component; the finish is started with an argument of 8.
		StartCoroutine(SingletonBehaviour<PlayerManager>.instance.FinishCareerLevel(8f));
		StartCoroutine(EscapeAccelerationCorutine());
	}

	/** try get away from player - action corutine  */
	private IEnumerator EscapeAccelerationCorutine()
	{
		// Timeline: at 5 s nitro shows, speed rises by 1 and mob generation stops. Speed rises
		// again at 6 s and 7 s, and the truck is destroyed at 8 s. Example: a multiplier of 1.0
		// ends at 4.0 if every boost passes the timeScale check.
		yield return new WaitForSeconds(5f);

		nitroObject.SetActive(true);

		SpeedUp(1.0f);
		MobManager.instance._isGenerationFinish = true;
		MobManager.instance.targetGenerationMode = GenerationMode.Nothing;
		yield return new WaitForSeconds(1f);
		SpeedUp(1.0f);
		yield return new WaitForSeconds(1f);
		SpeedUp(1.0f);
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}

	#region helpingfunctions

	private Vector3 CalculateDesiredPosition()
	{
		// Normal mode eases x toward the current track's x. With strafeSpeed 8.5 the smooth time
		// is about 0.12 s, capped at 5.5 units/s.
		Vector3 calculatedPosition = _rigidbody.position;
		if (!followNitro)
		{
			calculatedPosition.x = Mathf.SmoothDamp(
							_rigidbody.position.x,						// current 
							CarMovement.TrackToX(currentTrack),			//desired
							ref currentStrafeVelocity,					//velocity
							1 / strafeSpeed,							//smoothTime
							5.5f,										//maxSpeed
							Time.fixedDeltaTime);						//deltaTime
		} else
        {
			// Escape mode follows a shared sine wave, so x stays between -4.5 and 4.5.
			calculatedPosition.x = Mathf.SmoothDamp(
							_rigidbody.position.x,							// current 
							Mathf.Sin(MobManager.instance.sinTime) * 4.5f,	//desired
							ref currentStrafeVelocity,						//velocity
							0.5f,											//smoothTime
							5.5f,											//maxSpeed
							Time.fixedDeltaTime);							//deltaTime
        }

        // Example: velocity 50, multiplier 1 and a 0.02 s step move the truck 1 unit forward.
        calculatedPosition.z = _rigidbody.position.z + _velocity * speedMultipler * Time.fixedDeltaTime;

		// Reduces the step's change to a sign: a drop of more than 0.1 gives -1, a rise of more
		// than 0.1 gives 1, anything smaller gives 0.
		strafeVelocityChange = previousStrafeVelocity - currentStrafeVelocity;
		if (strafeVelocityChange > 0.1f)
			strafeVelocityChange = -1;
		else if (strafeVelocityChange < -0.1f)
			strafeVelocityChange = 1;
		else
			strafeVelocityChange = 0;

		previousStrafeVelocity = currentStrafeVelocity;

		return calculatedPosition;
	}

	private Quaternion CalculateDesiredRotation()
	{
		// Pitch eases back toward 0 at a rate of 2 per second; yaw and roll are overwritten below.
		Vector3 calculatedRotation = _rigidbody.rotation.eulerAngles;
		calculatedRotation.x = 0;
		calculatedRotation = Quaternion.Slerp(_rigidbody.rotation, Quaternion.Euler(calculatedRotation), Time.fixedDeltaTime * 2).eulerAngles;

		// Yaw follows strafe speed. Example: a strafe velocity of 3 gives 3 × 2.75 / 3 = 2.75
		// degrees.
		calculatedRotation.y = currentStrafeVelocity * yRotationFactor / 3;

		if (!followNitro)
		{
			smoothedStrafeVelocityChange = Mathf.SmoothDamp(
			smoothedStrafeVelocityChange,
			strafeVelocityChange,
			ref smoothedStrafeVelocityChangeVelocity,
			0.5f / strafeSpeed);
		} else
		{
			// Escape mode targets four times the change and smooths it more slowly, so the roll is
			// stronger and softer.
			smoothedStrafeVelocityChange = Mathf.SmoothDamp(
			smoothedStrafeVelocityChange,
			strafeVelocityChange * 4,
			ref smoothedStrafeVelocityChangeVelocity,
			0.5f);
		}
		
		// With zRotationFactor 3.5 the roll heads toward ±3.5 degrees in normal mode and ±14 in
		// escape mode.
		calculatedRotation.z = smoothedStrafeVelocityChange * zRotationFactor;

		return Quaternion.Euler(calculatedRotation);
	}

	#endregion

	#region Dodge obstacles

	/// <summary>
	/// Both enter and stay call Dodge, so a car that stays in the trigger keeps asking for a
	/// change; the cooldown allows one every 0.5 s.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		Dodge(other);
	}

	void OnTriggerStay(Collider other)
	{
		Dodge(other);
	}

	/** Dodge obstacles */
	void Dodge(Collider col)
	{
		// Sensor-tagged and PowerUp-layer colliders never cause a dodge.
		if (col.CompareTag("Sensor"))
			return;
		if (col.gameObject.layer == LayerMask.NameToLayer("PowerUp"))
			return;

		// A car moves the truck down one track, or up from track 0. Example: track 0 goes to 1,
		// track 2 goes to 1.
		if (col.gameObject.layer == LayerMask.NameToLayer("Car"))
		{
			if (currentTrack != 0)
				ChangeTrack(-1);
			else
				ChangeTrack(1);
			return;
		}
	}

	void OnCollisionEnter(Collision col)
	{
		// A solid hit with a PowerUp-layer object discharges that object's chest.
		if (col.gameObject.layer == LayerMask.NameToLayer("PowerUp"))
		{
			ChestBehaviour chest = col.gameObject.GetComponent<ChestBehaviour>();
			chest.DischargeChest();
		}
	}
	#endregion
}
