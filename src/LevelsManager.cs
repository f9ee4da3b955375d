using UnityEngine;

public static class LevelsManager
{
	public static readonly string MainMenuName = "MainMenu";

	public static int currentEndlessLevelId;

	/// <summary>
	/// An endless level until a level is chosen.
	/// </summary>
	public static Level currentLevel = new Level();

	public static bool IsInMainMenu
	{
		get { return Application.loadedLevelName == MainMenuName; }
	}
}
