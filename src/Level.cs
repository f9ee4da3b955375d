using UnityEngine;

public class Level
{
	public enum ScenarioType { Run, PursuitRun }

	public enum LevelType { endless, career }

	public int id;
	public ScenarioType scenario = ScenarioType.Run;
	public LevelType type = LevelType.endless;

	/// <summary>
	/// Ends the run: the main menu shows its summary.
	/// </summary>
	public void End()
	{
		Application.LoadLevel(LevelsManager.MainMenuName);
	}

	public static void SaveStars(int stars)
	{
		PlayerPrefs.SetInt("stars" + LevelsManager.currentLevel.id, stars);
	}
}
