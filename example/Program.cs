using System.Linq;
using UnityEngine;

// The host's part: Unity is not here, so this program loads the gameplay scene, runs the engine
// stand-in frame by frame and touches the buttons a player would, through a wreck, a repair and a
// second wreck to the end of the run. What is printed is the game's own log.
class Program
{
	static void Main()
	{
		World.Reset("Endless");

		// A saved game: two health packs, some nitro. The skull boxes' damage is a remote setting.
		GameSettings.health = 2;
		GameSettings.nitro = 2;
		ResourcesManager.SkullboxDMGProperty = 0.45f;

		GameplayScene scene = new GameplayScene();
		scene.Load();
		World.Run(3);

		World.Touch(scene.left);
		World.Run(1);
		World.Touch(scene.boost);
		World.Run(3);

		// Two boxes hit the car; a health pack repairs it; more boxes wreck it.
		Hit(1);
		World.Run(1);
		Hit(1);
		World.Run(1);
		World.Touch(scene.health);
		World.Run(1);
		Hit(4);
		World.Run(2);

		// The end-game menu offers a repair with the last pack; the run goes on in a new car.
		World.Touch(scene.repair);
		World.Run(3);
		Hit(4);
		World.Run(1);
		Hit(4);
		World.Run(2);

		// No packs are left: the player leaves the run.
		SingletonBehaviour<PlayerManager>.instance.Quit();
		World.Run(1);

		Debug.Log("Level " + Application.loadedLevelName + ": cash " + GameSettings.Cash + ", games " + GameSettings.totalGames
			+ ", score " + GameSettings.score + ", speed record " + GameSettings.speedRecord.ToString("F1") + ", health packs " + GameSettings.health);
	}

	// The engine's collisions: the car runs into chests on the road.
	static void Hit(int count)
	{
		foreach (ChestBehaviour chest in ChestManager.instance.chests.Where(c => c.gameObject.activeSelf).Take(count).ToArray())
			World.SendMessage(SingletonBehaviour<PlayerManager>.instance.player, "OnCollisionEnter", new Collision(chest.gameObject));
	}
}
