using System.Collections.Generic;

public class PayloadsAssembler
{
	public static Dictionary<string, string> From_Params(PayloadsType type)
	{
		// CURRENT_LEVEL is the only payload: the main menu, or the endless level being played.
		string level = LevelsManager.IsInMainMenu ? LevelsManager.MainMenuName : LevelsManager.currentEndlessLevelId.ToString();
		return new Dictionary<string, string> { { "level", level } };
	}
}
