/*
 * Checks the gameplay camera, the camera effects, small car effects, the thief truck and chest
 * placement on road parts. Most tests build a GameplayScene and load it. They then advance with
 * World.Frame or World.Run and compare positions, colours, rates or flags with the values the
 * scripts should reach. The camera offsets are set before Load, so the camera starts from them
 * when it wakes. Truck and effect objects are built inactive and activated after their fields are
 * filled, so Awake sees those fields.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
	readonly GameplayScene scene;
	readonly GameplayCameraManager cam;
	Transform Cam => scene.camera.transform;

	public CameraTests()
	{
		scene = new GameplayScene();
		cam = scene.camera.GetComponent<GameplayCameraManager>();
		// Set before Load, so the first frame after loading starts from startOffset.
		cam.startOffset = new Vector3(0, 3, 10);
		cam.normalOffset = new Vector3(0, 3, 6);
	}

	[Fact]
	public void WokenCameraComesInFromTheSideThenFollowsThePlayer()
	{
		scene.Load();
		World.Frame();
		// Just after wake-up the offset is still close to startOffset's z of 10.
		Assert.InRange(cam.currentOffset.z, 9.9f, 10);
		Assert.Equal(-8.5f, Cam.position.x); // 80 to the left, clamped
		cam.fov = 80; // eases back to its value at wake-up
		World.Run(20);
		Vector3 player = PlayerManager.instance.player.transform.position;
		// After 20 s the camera x is the player x divided by 1.5, so a player at 3 gives 2. The
		// camera then sits about normalOffset above and behind the player.
		Assert.Equal(player.x / 1.5f, Cam.position.x, 2);
		Assert.InRange(Cam.position.y, 2.6f, 3.4f);
		Assert.InRange(player.z - Cam.position.z, 5.7f, 6.3f);
		// The 80 set above is back to 50, within one unit.
		Assert.Equal(50f, scene.camera.GetComponent<Camera>().fieldOfView, 1);
	}

	[Fact]
	public void PursuitStartThenSetCamerasStayWithinTheClampsAndShakeLeavesNoOffset()
	{
		// A career PursuitRun makes the camera start from pursuitStartOffset, z 9, instead of
		// startOffset.
		LevelsManager.currentLevel = new Level { scenario = Level.ScenarioType.PursuitRun, type = Level.LevelType.career };
		cam.pursuitStartOffset = new Vector3(0, 2, 9);
		cam.chopperOffset = new Vector3(0, 20, 6);
		cam.planeOffset = new Vector3(0, -5, 6);
		scene.Load();
		World.Frame();
		Assert.InRange(cam.currentOffset.z, 8.9f, 9);
		World.Run(20);
		Vector3 rest = Cam.position;
		// Shake moves the camera more than 0.1 in x and y on its next frame. The z change is left
		// out of the check because the camera keeps following the player forward.
		cam.Shake(1);
		World.Frame();
		Vector3 moved = rest - Cam.position;
		moved.z = 0;
		Assert.True(moved.magnitude > 0.1f);
		// Ten seconds later the shake has died out and x is back at its rest value to three
		// decimals.
		World.Run(10);
		Assert.Equal(rest.x, Cam.position.x, 3);

		// With cameraCentering 0.1 the chopper camera settles at x 8.5 and y 7, well below
		// chopperOffset's height of 20.
		cam.SetChopperCamera();
		cam.cameraCentering = 0.1f;
		World.Run(20);
		Assert.Equal(new Vector2(8.5f, 7), (Vector2)Cam.position);
		// The plane offset's y of -5 ends up at 0.1.
		cam.setPlaneCamera();
		World.Run(20);
		Assert.Equal(0.1f, Cam.position.y);
	}

	[Fact]
	public void CameraFXTintsDamageByDaylightAndTurboAndSetsTheWind()
	{
		CameraFX fx = scene.camera.GetComponent<CameraFX>();
		ParticleSystem wind = fx.wind.GetComponent<ParticleSystem>();
		scene.Load();
		World.Frame();
		// After wake-up the wind emits 5. superWindOn changes the wind particles and GuiManager's
		// planeShake together, and WakeUp below puts both back.
		Assert.Equal(5f, wind.emissionRate);
		fx.superWindOn();
		Assert.Equal((25f, 80f, 0.75f, 0.015f), (wind.emissionRate, wind.startSpeed, wind.startColor.a, GuiManager.instance.planeShake));

		// In daylight, damage 0.5 gives a red tint of 0.23 / 4 = 0.0575 and a blue of 0.05, and
		// the smoke stays off.
		PlayerManager.instance.damage = 0.5f;
		World.Frame();
		Color tint = fx.damageScreen.GetComponent<Renderer>().material.GetColor("_TintColor");
		Assert.Equal(0.23f / 4, tint.r, 4);
		Assert.Equal(0.05f, tint.b, 2);
		GameObject smoke = PlayerManager.instance.player.GetComponent<Smoke>().smoke;
		Assert.False(smoke.activeSelf);

		WorldManager.instance.sunset = true;
		fx.WakeUp();
		Assert.Equal((5f, 50f, 0.13671875f, 0f), (wind.emissionRate, wind.startSpeed, wind.startColor.a, GuiManager.instance.planeShake));
		// At sunset, damage 0.8 gives a red of 0.8 * 0.8 / 2 + 0.105 = 0.425. Locked turbo with
		// nitro lifts blue to between 0.25 and 0.275, and this damage turns the smoke on.
		PlayerManager.instance.damage = 0.8f;
		PlayerManager.instance.Nitro.addNitro(5);
		PlayerManager.instance.carMovement.turboLocked = true;
		World.Run(2);
		tint = fx.damageScreen.GetComponent<Renderer>().material.GetColor("_TintColor");
		Assert.Equal(0.8f * 0.8f / 2 + 0.105f, tint.r, 4);
		Assert.InRange(tint.b, 0.25f, 0.275f);
		Assert.True(smoke.activeSelf);

		// Ending turbo brings the bonus multiplier and the blue tint back to 0 within ten seconds.
		PlayerManager.instance.carMovement.EndTurbo();
		World.Run(10);
		Assert.Equal(0f, PlayerManager.instance.carMovement.getTurboBonusMultiply());
		Assert.Equal(0f, fx.damageScreen.GetComponent<Renderer>().material.GetColor("_TintColor").b, 4);
	}
}

public class EffectTests : GameTest
{
	[Fact]
	public void ExplosionGrowsToItsScaleThenGoesBackToThePoolOnce()
	{
		// The pool object is created first; the assertions below expect the explosion to end up
		// parented under it.
		ExplotionManager pool = Make<ExplotionManager>();
		GameObject go = new GameObject("Explosion");
		go.SetActive(false);
		go.AddComponent<MeshRenderer>();
		ExplosionController explosion = go.AddComponent<ExplosionController>();
		explosion.ShockWave = new GameObject("ShockWave");
		explosion.ShockWave.AddComponent<MeshRenderer>();
		go.SetActive(true);
		explosion.Explode();
		World.Run(1);
		// A second Explode restarts the lifetime. The object is still active at 2.9 s after the
		// first call but gone at 3.1 s, that is about 2 s after the second call.
		explosion.Explode();
		World.Run(1.9f);
		Assert.True(go.activeSelf);
		World.Run(0.2f);
		Assert.False(go.activeSelf);
		Assert.Same(pool.transform, go.transform.parent);
		// Its scale has grown to 2 by the time it is pooled.
		Assert.Equal(2f, go.transform.localScale.x, 1);
	}

	[Fact]
	public void WindKeepsTwentyAheadAtItsHeight()
	{
		GameObject car = new GameObject("Car");
		car.SetActive(false);
		AttachWind attach = car.AddComponent<AttachWind>();
		attach.wind = new GameObject("Wind").transform;
		car.SetActive(true);
		// A car at (3, 0, 100) puts the wind at (0, 2.2, 120). The car's x is not followed, the
		// height is fixed, and the wind stays 20 ahead on z.
		car.transform.position = new Vector3(3, 0, 100);
		World.Frame();
		Assert.Equal(new Vector3(0, 2.2f, 120), attach.wind.position);
	}

	[Fact]
	public void CarCentreWheelsAndNitroSpring()
	{
		GameObject car = new GameObject("Car");
		car.SetActive(false);
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		CarCenterOfMass centre = car.AddComponent<CarCenterOfMass>();
		centre.points = new[] { new GameObject("A").transform, new GameObject("B").transform };
		centre.points[1].position = new Vector3(0, 0, 2);
		// The two points average to (0, 0, 1). With centerOffset 1 the expected world point is (1,
		// 0, 1), which the car's 90-degree yaw turns into local (-1, 0, 1).
		centre.centerOffset = 1;
		car.AddComponent<Parametrs>();
		GameObject wheel = new GameObject("Wheel");
		wheel.transform.parent = car.transform;
		wheel.AddComponent<WheelPhysics>();
		GameObject nitro = new GameObject("Nitro");
		nitro.transform.position = new Vector3(0, 0, -10);
		nitro.AddComponent<Rigidbody>();
		// The nitro body starts 10 behind the car and is attached to it by spring.
		nitro.AddComponent<spring>().atach = car;
		car.SetActive(true);
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		// One 0.02 s frame, the length of a physics step, is enough to set the centre of mass and
		// turn the wheel.
		World.Frame(0.02f);
		// local space of a car turned right: the world point (1, 0, 1) lies 1 ahead and 1 to the left
		Assert.True(new Vector3(-1, 0, 1) == car.GetComponent<Rigidbody>().centerOfMass);
		Assert.NotEqual(0f, wheel.transform.localRotation.x);
		World.Run(0.5f);
		// Half a second later the spring has pulled the nitro body forward, so its z velocity is
		// positive.
		Assert.True(nitro.GetComponent<Rigidbody>().velocity.z > 0);
	}
}

public class TruckTests : GameTest
{
	readonly GameplayScene scene;

	public TruckTests()
	{
		scene = new GameplayScene();
	}

	/// <summary>
	/// Built inactive so nitroObject is set before Awake. The truck is placed at x 1.25, the given
	/// distance ahead of the player on z.
	/// </summary>
	ThiefTruckMovement Truck(float ahead)
	{
		GameObject go = new GameObject("Truck");
		go.SetActive(false);
		go.AddComponent<Rigidbody>();
		ThiefTruckMovement truck = go.AddComponent<ThiefTruckMovement>();
		truck.nitroObject = new GameObject("Nitro");
		truck.nitroObject.SetActive(false);
		go.transform.position = new Vector3(1.25f, 0, PlayerManager.instance.player.transform.position.z + ahead);
		go.SetActive(true);
		return truck;
	}

	[Fact]
	public void TruckPullsFifteenAheadThenEscapesAndFinishesTheLevel()
	{
		// A career PursuitRun lets the truck's escape finish the level.
		LevelsManager.currentLevel = new Level { scenario = Level.ScenarioType.PursuitRun, type = Level.LevelType.career };
		scene.Load();
		World.Frame();
		ThiefTruckMovement truck = Truck(0);
		// Starting level with the player, within 7 s the truck has switched its nitro on and mob
		// generation has finished, with target mode Nothing.
		World.Run(7);
		Assert.True(truck.nitroObject.activeSelf);
		Assert.True(MobManager.instance._isGenerationFinish);
		Assert.Equal(GenerationMode.Nothing, MobManager.instance.targetGenerationMode);
		World.Run(3);
		// Three more seconds destroy the truck. Unity's overloaded == reports a destroyed object
		// as null.
		Assert.True(truck == null);
		Assert.True(PlayerManager.instance.carMovement.steerBlock);
		Assert.True(GuiManager.instance.careerSuccessWindow.activeSelf);
	}

	/// <summary>The truck's speed multiplier after one chase step from ahead of the player at ratio times its speed.</summary>
	float Chase(ThiefTruckMovement truck, float ahead, float ratio)
	{
		Rigidbody player = PlayerManager.instance.player.GetComponent<Rigidbody>();
		// Reset to 1 so each call returns the change from a single step.
		truck.speedMultipler = 1;
		truck.transform.position = player.position + Vector3.forward * ahead;
		truck.GetComponent<Rigidbody>().velocity = player.velocity * ratio;
		truck.ActionChase(15);
		return truck.speedMultipler;
	}

	[Fact]
	public void TruckChangesSpeedOnlyOutsideItsDeadZoneWithinItsBands()
	{
		scene.Load();
		World.Frame();
		ThiefTruckMovement truck = Truck(17);
		// At equal speed, 17 and 11.5 ahead lie in the dead zone and leave the multiplier at 1.
		Assert.Equal(1f, Chase(truck, 17, 1));
		Assert.Equal(1f, Chase(truck, 11.5f, 1));
		// At 25 ahead the truck slows by 0.01, unless it is already slower at ratio 0.8, in which
		// case it speeds up by 0.01.
		Assert.Equal(0.99f, Chase(truck, 25, 1), 4);
		Assert.Equal(1.01f, Chase(truck, 25, 0.8f), 4);
		// Level with the player it speeds up by 0.01, unless it is already faster at ratio 1.4, in
		// which case it slows by 0.01.
		Assert.Equal(1.01f, Chase(truck, 0, 1), 4);
		Assert.Equal(0.99f, Chase(truck, 0, 1.4f), 4);
		// At half time scale the same far-ahead case leaves the multiplier at 1.
		Time.timeScale = 0.5f;
		Assert.Equal(1f, Chase(truck, 25, 1));
		// a stopped player gives a ratio of 0, not a division by zero
		PlayerManager.instance.player.GetComponent<Rigidbody>().velocity = Vector3.zero;
		truck.GetComponent<Rigidbody>().velocity = Vector3.forward * 30;
		Assert.Equal(0f, truck.SpeedRatio);
	}

	[Fact]
	public void TruckDodgesACarOneLaneAtATimeAndDischargesAChest()
	{
		scene.Load();
		World.Frame();
		ThiefTruckMovement truck = Truck(40);
		Collider car = new GameObject("Traffic").AddComponent<BoxCollider>();
		car.gameObject.layer = LayerMask.NameToLayer("Car");
		// A Car-layer collider is sent as trigger enter and stay, with the truck 40 ahead.
		World.SendMessage(truck.gameObject, "OnTriggerEnter", car);
		World.SendMessage(truck.gameObject, "OnTriggerStay", car);
		Assert.Equal(1, truck.currentTrack);
		// Track changes are spaced in time. At 0.4 s the truck is still on track 1, by 0.6 s it
		// has moved to track 0, and 0.6 s later it is back on track 1.
		World.Run(0.4f);
		World.SendMessage(truck.gameObject, "OnTriggerStay", car);
		Assert.Equal(1, truck.currentTrack);
		World.Run(0.2f);
		World.SendMessage(truck.gameObject, "OnTriggerStay", car);
		Assert.Equal(0, truck.currentTrack);
		World.Run(0.6f);
		World.SendMessage(truck.gameObject, "OnTriggerStay", car);
		Assert.Equal(1, truck.currentTrack);

		// Hitting a chest discharges it and deactivates the chest.
		World.SendMessage(truck.gameObject, "OnCollisionEnter", new Collision(scene.chests[0].gameObject));
		Assert.False(scene.chests[0].gameObject.activeSelf);
	}
}

public class ObstacleTests : GameTest
{
	readonly GameplayScene scene;

	public ObstacleTests()
	{
		scene = new GameplayScene();
	}

	[Fact]
	public void NodeWhoseChestWasHitTakesOneAgainWhenItsPartMovesAhead()
	{
		scene.Load();
		World.Frame();
		Transform node = WorldManager.instance.parts[0].obstaclesGenerationNodes[0].transform;
		// Chest 0 sits 3 above the road at x -1.25, z 40. Chest 1 is on the road at x 1.25, z 80.
		Assert.Equal(new Vector3(-1.25f, 3, 40), scene.chests[0].transform.position);
		Assert.Equal(new Vector3(1.25f, 0, 80), scene.chests[1].transform.position);
		// The player's hit discharges chest 0, which empties the first node of part 0.
		World.SendMessage(SingletonBehaviour<PlayerManager>.instance.player, "OnCollisionEnter", new Collision(scene.chests[0].gameObject));
		World.Run(10); // the player passes all three parts
		// When part 0 moves ahead, its node takes a chest again and places it 3 above the node.
		Assert.True(node.GetChild(0).gameObject.activeSelf);
		Assert.Equal(node.position + Vector3.up * 3, node.GetChild(0).position);
		// a kept chest travels with its road part
		Assert.Equal(GameObject.Find("Road0").transform.position.z + 80, scene.chests[1].transform.position.z);
	}

	[Fact]
	public void NodesKeepTheirChestsAndAnEmptyPoolLeavesOneWithout()
	{
		scene.Load();
		World.Frame();
		// three road parts, two chests of each type: the last part got none
		Assert.Null(ChestManager.instance.GetFree(ChestType.damage_crane));
		// Discharging chest 3 frees one pool chest. Part 0's SetUp leaves it unused because that
		// part's nodes keep their chests.
		scene.chests[3].DischargeChest();
		ChestBehaviour freed = ChestManager.instance.chests[3];
		WorldManager.instance.parts[0].SetUp();
		Assert.False(freed.gameObject.activeSelf);
		// Part 2 had no chest, so its SetUp takes the freed one at z 280, while kept chest 2 stays
		// at z 140.
		WorldManager.instance.parts[2].SetUp();
		Assert.Equal(new Vector3(1.25f, 0, 280), freed.transform.position);
		Assert.Equal(new Vector3(-1.25f, 3, 140), scene.chests[2].transform.position);
		// a part's first read of its id gives the id that later reads give
		int id = WorldManager.instance.parts[1].id;
		Assert.Equal((id, id + 1), (WorldManager.instance.parts[1].id, WorldManager.instance.parts[2].id));
	}
}
