/*
 * Builds 22 achievements, indexes 0 to 21, on first use; checkAndSet marks one as had and saves.
 */
using System.Collections.Generic;

public static class Achievements
{
	public static List<Achievement> ListOfAchievements = new List<Achievement>();

	static Achievements()
	{
		for (int i = 0; i < 22; i++)
			ListOfAchievements.Add(new Achievement(i));
	}

	public static void checkAndSet(int index)
	{
		ListOfAchievements[index].have = true;
		GameSettings.Save();
	}
}
