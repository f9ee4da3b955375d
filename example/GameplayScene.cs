/*
 * Builds the gameplay level's object tree in code: the managers, a car prefab with its parts, the
 * player with its alerts, a pool of four chests, three road parts with chest nodes, stars, HUD
 * texts, GUI windows and buttons, and the camera with its effects. Every root is created inactive
 * and recorded, so no component wakes until Load switches the roots on, after all references
 * between them are wired. The public fields give a caller the button objects to touch, the prefabs
 * and the chests.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The gameplay scene, built in code in place of the scene file: only the objects and fields that
/// the scripts use, with blank art. Load activates it, as the engine does when a level loads.
/// </summary>
public class GameplayScene
{
	/// <summary>
	/// Every object made by Root, in order of creation; Load activates them in that same order.
	/// </summary>
	readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// The objects of the touchable buttons: four controls from Control plus the repair and two
	/// fill-gas buttons.
	/// </summary>
	public GameObject left, right, boost, health, repair, fillGasFirstTime, fillGas;
	public GameObject carPrefab, dummyPrefab, camera;
	public readonly List<ChestBehaviour> chests = new List<ChestBehaviour>();

	public GameplayScene()
	{
		// Load activates roots in list order, so these manager components are switched on before
		// any other root.
		GameObject game = Root("Game");
		game.AddComponent<DebugManager>();
		game.AddComponent<GlobalProperties>();
		game.AddComponent<SWRVE_EventsManager>();
		game.AddComponent<ControllerManager>();
		game.AddComponent<MobManager>();
		game.AddComponent<AdColonyController>();
		game.AddComponent<AdColonyListener>();

		carPrefab = Car("Car");
		// Parametrs is needed here because CarPrefabsContainer.load keys cars by its prefabId and
		// CarCollisions.SetupChestDamage reads its damageResistance.
		carPrefab.AddComponent<CarCollisions>();
		carPrefab.AddComponent<Parametrs>();
		// Two blank variants per slot, so each setFromIndex has indexes 0 and 1 to pick between.
		carPrefab.AddComponent<CarPaintChange>().paints = Parts(carPrefab, "Paint", 2);
		carPrefab.AddComponent<AttachWheels>().rims = Parts(carPrefab, "Rims", 2);
		AttachSpoiler spoiler = carPrefab.AddComponent<AttachSpoiler>();
		spoiler.frontSpoilers = Parts(carPrefab, "FrontSpoiler", 2);
		spoiler.rearSpoilers = Parts(carPrefab, "RearSpoiler", 2);
		carPrefab.AddComponent<AttachNeon>().neons = Parts(carPrefab, "Neon", 2);
		// Only one smoke part is made, taken out of its one-element array.
		carPrefab.AddComponent<Smoke>().smoke = Parts(carPrefab, "Smoke", 1)[0];
		// The dummy car gets only CarMovement and stays out of the prefab container; PlayerManager
		// receives it below.
		dummyPrefab = Car("DummyCar");
		// The container holds just this car, so only its prefabId can be looked up after load.
		Root("Cars").AddComponent<CarPrefabsContainer>().cars = new[] { carPrefab };

		GameObject player = Root("Player");
		PlayerManager playerManager = player.AddComponent<PlayerManager>();
		player.AddComponent<CurvatureManager>();
		playerManager.carDummyPrefab = dummyPrefab;
		// The alert texts are children of the allerter object that PlayerManager holds.
		playerManager.allerter = Child(player, "Allerts");
		Allerts allerts = playerManager.allerter.AddComponent<Allerts>();
		allerts.speedText = Text(playerManager.allerter, "Speed");
		allerts.multiplierText = Text(playerManager.allerter, "Multiplier");

		GameObject pool = Root("Chests");
		ChestManager chestManager = pool.AddComponent<ChestManager>();
		for (int i = 0; i < 4; i++)
		{
			// Chests start inactive, and ChestManager.GetFree treats an inactive chest as free, so
			// all four are free after Load.
			ChestBehaviour chest = Child(pool, "Chest" + i, false).AddComponent<ChestBehaviour>();
			chest.gameObject.AddComponent<BoxCollider>();
			chest.gameObject.layer = LayerMask.NameToLayer("PowerUp");
			// Types alternate: Chest0 and Chest2 are cranes, Chest1 and Chest3 drums, two free of
			// each kind.
			chest.type = i % 2 == 0 ? ChestType.damage_crane : ChestType.drum;
			chests.Add(chest);
		}
		// ChestManager gets its own array; DischargeChest later replaces entries in that array,
		// not in the chests list.
		chestManager.chests = chests.ToArray();

		GameObject world = Root("WorldManager");
		WorldManager worldManager = world.AddComponent<WorldManager>();
		worldManager.parts = new List<PartParametrs>();
		for (int i = 0; i < 3; i++)
		{
			GameObject road = Child(world, "Road" + i);
			// Road parts sit 100 units apart along z: 0, 100 and 200.
			road.transform.position = Vector3.forward * 100 * i;
			PartParametrs part = road.AddComponent<PartParametrs>();
			part.obstaclesGenerationNodes = new List<PartLevel_ObstacleGeneration>();
			for (int track = 1; track <= 2; track++)
			{
				PartLevel_ObstacleGeneration node = Child(road, "Node" + track).AddComponent<PartLevel_ObstacleGeneration>();
				// Track 1 gives x -1.25 at local z 40, track 2 gives x 1.25 at z 80, on every road
				// part.
				node.transform.localPosition = new Vector3(CarMovement.TrackToX(track), 0, 40 * track);
				node.type = track == 1 ? ChestType.damage_crane : ChestType.drum;
				part.obstaclesGenerationNodes.Add(node);
			}
			worldManager.parts.Add(part);
		}

		GameObject stars = Root("Stars");
		// Six stars, Star0 to Star5, made as active scene children rather than prefabs.
		stars.AddComponent<StarsHardness>().stars = Parts(stars, "Star", 6, true);

		GameObject hud = Root("HUD");
		_Menu_LeveL_EventDispatcher dispatcher = hud.AddComponent<_Menu_LeveL_EventDispatcher>();
		dispatcher.score = Text(hud, "Score");
		dispatcher.boost = Text(hud, "Boost");
		dispatcher.totalScore = Text(hud, "TotalScore");
		dispatcher.fillGas = Text(hud, "FillGas");
		// The cash results start hidden, unlike the dispatcher's texts.
		dispatcher.cashEarned = Child(hud, "CashEarned", false);
		dispatcher.cashFailure = Child(hud, "CashFailure", false);

		GameObject gui = Root("GUI");
		GuiManager guiManager = gui.AddComponent<GuiManager>();
		// Every window starts hidden; GuiManager.OpenWindow shows one at a time.
		guiManager.healtPackUp = Child(gui, "HealthPackUp", false);
		guiManager.moreGold = Child(gui, "MoreGold", false);
		guiManager.moreHealth = Child(gui, "MoreHealth", false);
		guiManager.onHealthEarnedWindow = Child(gui, "HealthEarned", false);
		guiManager.earnVideoFailure = Child(gui, "EarnVideoFailure", false);
		guiManager.failureWindow = Child(gui, "Failure", false);
		guiManager.nitroOutWindow = Child(gui, "NitroOut", false);
		guiManager.endGameWindow = Child(gui, "EndGame", false);
		guiManager.careerEndWindow = Child(gui, "CareerEnd", false);
		guiManager.careerSuccessWindow = Child(gui, "CareerSuccess", false);
		guiManager.gasOutFirstTimeWindow = Child(gui, "GasOutFirstTime", false);
		guiManager.gasOutWindow = Child(gui, "GasOut", false);
		// The countdown text sits inside the gas-out window, where GuiManager.GasOut writes
		// minutes and seconds.
		guiManager.gasOutTime = Text(guiManager.gasOutWindow, "Time");
		// The repair panel is active itself but shows only while the end-game window is open.
		GameObject repairPanel = Child(guiManager.endGameWindow, "RepairPanel");
		repairPanel.AddComponent<RepairPanel_Listener>();
		repair = Button<RepairByHealthPacks>(repairPanel, "Repair").gameObject;
		fillGasFirstTime = Button<FillGasButton>(guiManager.gasOutFirstTimeWindow, "FillGas").gameObject;
		fillGas = Button<FillGasButton>(guiManager.gasOutWindow, "FillGas").gameObject;
		// Each control is a ButtonsControl tagged with its ButtonControlType.
		left = Control(gui, "Left", ButtonControlType.LEFT);
		right = Control(gui, "Right", ButtonControlType.RIGHT);
		boost = Control(gui, "Boost", ButtonControlType.BOOST);
		health = Control(gui, "Health", ButtonControlType.HP);

		camera = Root("Camera");
		// The damage screen gets a MeshRenderer and the wind a ParticleSystem for CameraFX to use.
		camera.AddComponent<Camera>();
		camera.AddComponent<GameplayCameraManager>();
		CameraFX cameraFX = camera.AddComponent<CameraFX>();
		cameraFX.damageScreen = Child(camera, "DamageScreen");
		cameraFX.damageScreen.AddComponent<MeshRenderer>();
		cameraFX.wind = Child(camera, "Wind");
		cameraFX.wind.AddComponent<ParticleSystem>();
	}

	/// <summary>The level loads: every object wakes.</summary>
	public void Load()
	{
		// Children built inactive stay inactive; only the roots are switched on.
		foreach (GameObject root in roots)
			root.SetActive(true);
	}

	GameObject Root(string name)
	{
		// New roots start inactive and are recorded so Load can activate them later.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		roots.Add(go);
		return go;
	}

	/// <summary>
	/// Children are active unless asked otherwise, yet an active child still waits for its inactive
	/// root.
	/// </summary>
	static GameObject Child(GameObject parent, string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static TextMesh Text(GameObject parent, string name)
	{
		return Child(parent, name).AddComponent<TextMesh>();
	}

	static T Button<T>(GameObject parent, string name) where T : MenuButton
	{
		// Each button is a new child carrying a BoxCollider next to its MenuButton component T.
		GameObject go = Child(parent, name);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	static GameObject Control(GameObject parent, string name, ButtonControlType type)
	{
		ButtonsControl button = Button<ButtonsControl>(parent, name);
		button._controlButtonType = type;
		return button.gameObject;
	}

	static GameObject Car(string name)
	{
		// Adding CarMovement also brings a Rigidbody through its RequireComponent attribute.
		GameObject car = World.Prefab(name);
		car.AddComponent<CarMovement>();
		return car;
	}

	/// <summary>Blank parts under a prefab, or under a scene object when inScene.</summary>
	static GameObject[] Parts(GameObject parent, string name, int count, bool inScene = false)
	{
		GameObject[] parts = new GameObject[count];
		// Parts are named with their index, such as Paint0 and Paint1, and each ends up parented
		// under parent.
		for (int i = 0; i < count; i++)
		{
			parts[i] = inScene ? Child(parent, name + i) : World.Prefab(name + i);
			parts[i].transform.parent = parent.transform;
		}
		return parts;
	}
}
