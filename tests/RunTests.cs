/*
 * Drives the gameplay scene through the World helpers and checks a run: the spawned car, speed and
 * gas per frame, score milestones, touch controls, wrecks and repair, quitting, career endings and
 * running out of gas. Each test sets GameSettings or PlayerPrefs before calling Load, because the
 * scene reads them when it starts. It then advances frames or seconds and reads state through the
 * PlayerManager and GuiManager singletons. Steps inside a test build on each other, so an earlier
 * touch or frame sets up the state that a later assertion checks.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A run, its controls, damage and the end of a run, out of gas; in the gameplay scene.
/// </summary>
public class RunTests : GameTest
{
	/// <summary>
	/// Built per test instance; Load and the touch targets (left, boost, health, repair,
	/// fillGasFirstTime) come from it.
	/// </summary>
	readonly GameplayScene scene;

	public RunTests()
	{
		scene = new GameplayScene();
	}

	/// <summary>
	/// Looked up on each access, so it always gives the PlayerManager of the latest Load.
	/// </summary>
	PlayerManager player { get { return SingletonBehaviour<PlayerManager>.instance; } }
	GuiManager gui { get { return SingletonBehaviour<GuiManager>.instance; } }

	/// <summary>
	/// The constructor does not load the scene, so each test calls this after setting its
	/// preconditions.
	/// </summary>
	void Load()
	{
		scene.Load();
		// A frame too short for a physics step: Start has run, nothing has moved yet.
		World.Frame(0.001f);
	}

	[Fact]
	public void ARunSpawnsTheSavedCarAndSpeedsUp()
	{
		// The spawning car reads these slot-0 choices, so rims index 1 is expected active and
		// index 0 inactive.
		PlayerPrefs.SetInt("carpaint0", 9);
		PlayerPrefs.SetInt("rims0", 1);
		// With 10 stored, the car is expected to hold 3 after spawning and GameSettings.nitro to
		// read 3.
		GameSettings.nitro = 10;
		Load();

		GameObject car = player.player;
		Assert.Equal(new Vector3(1.25f, 0, 75), car.transform.position);
		Assert.Equal(new Vector3(0, 0, 60), car.GetComponent<Rigidbody>().velocity);
		Assert.Equal(2f, car.GetComponent<Parametrs>().damageResistance);
		Assert.True(car.GetComponent<AttachWheels>().rims[1].activeSelf);
		Assert.False(car.GetComponent<AttachWheels>().rims[0].activeSelf);
		Assert.Equal(3f, player.Nitro.getNitro());
		Assert.Equal(3, GameSettings.nitro);

		float speed = player.Speed, gas = GameSettings.gas;
		World.Frame(0.02f);
		// One 0.02 s frame scales the step by 0.02 * 50 = 1, so speed rises by exactly 0.07,
		// checked to four decimals.
		Assert.Equal(speed + 0.07f * 0.02f * 50, player.Speed, 4);
		// Gas falls by 6 * speed * dt / 100000; at about 60 that is 6 * 60 * 0.02 / 100000 =
		// 0.000072 per frame.
		Assert.Equal(gas - 6 * player.Speed * 0.02 / 100000, GameSettings.gas, 1e-6);
		Assert.Equal(player.Speed, GameSettings.speed);
		World.Run(1);
		Assert.InRange(PlayerManager.Score.value, 25, 40);

		// 74 is shown as 185 km/h (74 * 2.5) and reaches the first milestone: multiplier 1 and one
		// star saved for slot 0.
		player.Speed = 74;
		World.Frame();
		Assert.Equal("185 km/h\nHARD llll", player.allerter.GetComponent<Allerts>().speedText.text);
		Assert.Equal(1, PlayerManager.Score.Multiplier);
		Assert.Equal(1, PlayerPrefs.GetInt("stars0"));
		Assert.True(SingletonBehaviour<StarsHardness>.instance.stars[0].activeSelf);

		// At z 211 the car has entered the next node, and the passed Road0 is moved ahead to z
		// 300.
		car.transform.position = new Vector3(1.25f, 0, 211);
		World.Frame();
		Assert.Equal("Road1", WorldManager.instance.currentNode.name);
		Assert.Equal(300f, GameObject.Find("Road0").transform.position.z);
	}

	[Fact]
	public void SpeedRisesByItsBandAndStopsAt500()
	{
		Load();
		// Each band has its own rise per frame: 0.06 just above 40, 0.009 at 60, and none at 200.
		float[] speeds = { 40.2f, 60, 200 };
		float[] steps = { 0.06f, 0.009f, 0 };
		for (int i = 0; i < speeds.Length; i++)
		{
			player.Speed = speeds[i];
			World.Frame(0.02f);
			Assert.Equal(speeds[i] + steps[i] * 0.02f * 50, player.Speed, 4);
		}
	}

	[Fact]
	public void MilestonesRaiseTheMultiplierOnlyUpward()
	{
		Load();
		// 90 reaches a higher milestone, giving multiplier 3 and two stars.
		player.Speed = 90;
		World.Frame();
		Assert.Equal(3, PlayerManager.Score.Multiplier);
		Assert.Equal(2, PlayerPrefs.GetInt("stars0"));

		// Dropping back to 74 leaves the multiplier and the saved stars at their higher values.
		player.Speed = 74;
		World.Frame();
		Assert.Equal(3, PlayerManager.Score.Multiplier);
		Assert.Equal(2, PlayerPrefs.GetInt("stars0"));

		// In miles, 116 shows as 180 mph (290 km/h) and lifts the multiplier to 5.
		GameSettings.IsKM = false;
		player.Speed = 116;
		World.Frame();
		Assert.Equal("180 mph", player.allerter.GetComponent<Allerts>().speedText.text);
		Assert.Equal(5, PlayerManager.Score.Multiplier);
	}

	[Fact]
	public void ControlsSteerBoostAndRepair()
	{
		GameSettings.nitro = 1;
		GameSettings.health = 1;
		Load();
		CarMovement car = player.carMovement;

		// Left moves the car to track 1; with inverseControl set, the same button moves it to
		// track 2.
		World.Touch(scene.left);
		Assert.Equal(1, car.track);
		ButtonsControl.inverseControl = true;
		World.Touch(scene.left);
		Assert.Equal(2, car.track);
		World.Run(1);
		Assert.Equal(CarMovement.TrackToX(2), car.transform.position.x, 2);

		// The first two touches switch turboLocked on and off. The third spends the single nitro
		// over 1.5 s, so a fourth only opens the nitro-out window.
		World.Touch(scene.boost);
		Assert.True(car.turboLocked);
		World.Touch(scene.boost);
		Assert.False(car.turboLocked);
		World.Touch(scene.boost);
		World.Run(1.5f);
		Assert.False(car.turboLocked);
		Assert.True(player.Nitro.isEmpty);
		World.Touch(scene.boost);
		Assert.True(gui.nitroOutWindow.activeSelf);

		// The one health pack clears damage and unlocks achievement 8. A second touch, with no
		// pack left, pauses time and shows the health-pack offer.
		player.damage = 0.5f;
		World.Touch(scene.health);
		Assert.Equal(0, GameSettings.health);
		Assert.Equal(0f, player.damage);
		Assert.True(Achievements.ListOfAchievements[8].have);

		World.Touch(scene.health);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(gui.healtPackUp.activeSelf);
	}

	[Fact]
	public void DebugButtonsAndSwipe()
	{
		// With swipe set, the start hides the left button and destroys KILL_ON_DEBUG objects.
		// Unity's overloaded == then reports the destroyed object as null.
		GameSettings.swipe = 1;
		GameObject kill = new GameObject("Kill");
		kill.AddComponent<BoxCollider>();
		kill.AddComponent<ButtonsControl>()._controlButtonType = ButtonControlType.KILL_ON_DEBUG;
		Load();
		Assert.False(scene.left.activeSelf);
		Assert.True(kill == null);

		GameObject buttons = new GameObject("Debug");
		buttons.AddComponent<BoxCollider>();
		buttons.AddComponent<s350>();
		World.Touch(buttons);
		Assert.Equal(140f, player.Speed);
		buttons.AddComponent<plusNitro>();
		World.Touch(buttons);
		Assert.Equal(3f, player.Nitro.getNitro());

		// With swipe off and debug_mode on, a new kill button survives, and touching it kills the
		// player.
		GameSettings.swipe = 0;
		SingletonBehaviour<DebugManager>.instance.debug_mode = true;
		kill = new GameObject("Kill");
		kill.AddComponent<BoxCollider>();
		kill.AddComponent<ButtonsControl>()._controlButtonType = ButtonControlType.KILL_ON_DEBUG;
		World.Frame();
		World.Touch(kill);
		Assert.True(player.killed);
	}

	[Fact]
	public void AWreckSwapsInTheDummyAndARepairRespawns()
	{
		GameSettings.health = 1;
		Load();
		GameObject car = player.player;

		// The shake is set at once, without a frame; the smoke at 0.8 needs one.
		player.damage = 0.3f;
		Assert.Equal(0.04f, gui.damageShake);
		player.damage = 0.8f;
		World.Frame();
		Assert.True(car.GetComponent<Smoke>().smoke.activeSelf);

		// Full damage swaps in the dummy and opens the end window with repair. A second full hit
		// keeps the same dummy, and steering stays blocked.
		player.damage = 1;
		Assert.Equal("DummyCar(Clone)", player.player.name);
		Assert.True(gui.endGameWindow.activeSelf);
		Assert.True(scene.repair.activeInHierarchy);
		GameObject dummy = player.player;
		player.damage = 1;
		World.Frame();
		Assert.Same(dummy, player.player);
		Assert.True(player.carMovement.steerBlock);

		// Repair spends the one pack. After 1.6 s a new car stands at x 1.25 with zero damage, and
		// both old objects are destroyed.
		World.Touch(scene.repair);
		Assert.Equal(0, GameSettings.health);
		Assert.Contains("gameplay.repair_after_roadblock", SentEvents());
		World.Run(1.6f);
		Assert.Equal("Car(Clone)", player.player.name);
		Assert.True(car == null && dummy == null);
		Assert.False(player.carMovement.steerBlock);
		Assert.Equal(1.25f, player.player.transform.position.x, 2);
		Assert.Equal(0f, player.damage);

		// With no pack left, the next wreck offers no repair.
		player.damage = 1;
		Assert.False(scene.repair.activeInHierarchy);
	}

	[Fact]
	public void QuitSavesTheRunAndLoadsTheMainMenu()
	{
		GameSettings.totalGames = 100;
		GameSettings.speedRecord = 1;
		Load();
		World.Run(1);

		// Quitting needs one frame before the counters, the score-to-cash transfer, the record and
		// the main-menu load can be seen.
		player.Quit();
		World.Frame();
		Assert.Equal(101, GameSettings.totalGames);
		Assert.True(Achievements.ListOfAchievements[20].have && !Achievements.ListOfAchievements[21].have);
		Assert.InRange(GameSettings.score, 25, 40);
		Assert.Equal(PlayerManager.Score.value, GameSettings.score);
		Assert.Equal(GameSettings.score, GameSettings.Cash);
		Assert.True(GameSettings.speedRecord > 25);
		Assert.True(GameSettings.summary);
		Assert.True(LevelsManager.IsInMainMenu);
		// the first play of the level is noted once, with its time
		Assert.Equal(0, PlayerPrefs.GetInt("first time level played0", 1));
		// Holds the length of the one-second run above.
		Assert.InRange(PlayerPrefs.GetFloat("fristTLL0"), 1, 1.1f);
	}

	[Fact]
	public void ACareerLevelEndsWithoutRespawn()
	{
		// In a career level a wreck keeps the car and shows the career end window instead of the
		// end-game window.
		LevelsManager.currentLevel = new Level { type = Level.LevelType.career };
		Load();
		GameObject car = player.player;
		player.damage = 1;
		Assert.Same(car, player.player);
		Assert.True(gui.careerEndWindow.activeSelf);
		Assert.False(gui.endGameWindow.activeSelf);

		LevelsManager.currentLevel = new Level();
		Load();
		// Steering is blocked within 2.1 s, but the success window appears only by 4.1 s.
		player.StartCoroutine(player.FinishCareerLevel(4));
		World.Run(2.1f);
		Assert.True(player.carMovement.steerBlock);
		Assert.False(gui.careerSuccessWindow.activeSelf);
		World.Run(2);
		Assert.True(gui.careerSuccessWindow.activeSelf);
	}

	[Fact]
	public void OutOfGasTheFirstTankIsFreeThenTheWait()
	{
		// The first empty tank pauses time and offers a free fill of 1; filling clears the restart
		// flag and resumes time.
		GameSettings.gas = 0;
		Load();
		World.Frame();
		Assert.True(gui.gasOutFirstTimeWindow.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameSettings.IsGasRestartedTimerPreff);

		World.Touch(scene.fillGasFirstTime);
		Assert.Equal(1f, GameSettings.gas);
		Assert.False(GameSettings.IsGasRestartedTimerPreff);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(gui.gasOutFirstTimeWindow.activeSelf);

		// A second empty tank shows a wait of 595 to 600 s, which gasDebug cuts to 25 to 30 s.
		GameSettings.gas = 0;
		World.Frame();
		Assert.True(gui.gasOutWindow.activeSelf);
		Assert.InRange(player.AmountOfTimeToWaitForGas, 595, 600);
		SingletonBehaviour<DebugManager>.instance.gasDebug = true;
		Assert.InRange(player.AmountOfTimeToWaitForGas, 25, 30);
	}
}
