/*
 * Turns commands into changes on the player's current CarMovement, fetched anew on each call:
 * steering moves one track within 0 to 3 unless blocked, Up locks turbo, Down ends it.
 */
using UnityEngine;

/// <summary>
/// The player's commands: change track, start and end turbo.
/// </summary>
public class ControllerManager : MonoBehaviour
{
	public static ControllerManager instance;

	void Awake()
	{
		instance = this;
	}

	CarMovement car
	{
		get { return SingletonBehaviour<PlayerManager>.instance.carMovement; }
	}

	public void Left()
	{
		// At track 0, Left leaves the car on 0.
		if (!car.steerBlock)
			car.track = Mathf.Clamp(car.track - 1, 0, 3);
	}

	public void Right()
	{
		if (!car.steerBlock)
			car.track = Mathf.Clamp(car.track + 1, 0, 3);
	}

	public void Up()
	{
		car.turboLocked = true;
	}

	public void Down()
	{
		car.EndTurbo();
	}
}
