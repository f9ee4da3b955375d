/*
 * Wraps PlayerPrefs as typed static properties, so every read goes to the store and every set
 * writes at once, while Save flushes the store. Unset ints and floats read as 0, except the tank
 * and the vibration and unit switches, which default to full or on. Alongside sit per-car
 * customisation lookups, run values kept only in memory, unit and currency labels, and helpers
 * that record the score, the speed record and the gas timer.
 */
using System;
using UnityEngine;

/// <summary>
/// The saved game state: each value is kept in PlayerPrefs under its own name.
/// </summary>
public static class GameSettings
{
	/// <summary>
	/// An unset key reads 0, so a new player has no cash, packs or games.
	/// </summary>
	public static int Cash { get { return PlayerPrefs.GetInt("cash"); } set { PlayerPrefs.SetInt("cash", value); } }
	public static int health { get { return PlayerPrefs.GetInt("health"); } set { PlayerPrefs.SetInt("health", value); } }
	public static int totalGames { get { return PlayerPrefs.GetInt("totalGames"); } set { PlayerPrefs.SetInt("totalGames", value); } }
	/// <summary>
	/// A float record; it starts at 0 and only NewSpeed raises it.
	/// </summary>
	public static float speedRecord { get { return PlayerPrefs.GetFloat("speedRecord"); } set { PlayerPrefs.SetFloat("speedRecord", value); } }
	public static int nitro { get { return PlayerPrefs.GetInt("nitro"); } set { PlayerPrefs.SetInt("nitro", value); } }
	public static int score { get { return PlayerPrefs.GetInt("score"); } set { PlayerPrefs.SetInt("score", value); } }
	public static int videosAnnuled { get { return PlayerPrefs.GetInt("videosAnnuled"); } set { PlayerPrefs.SetInt("videosAnnuled", value); } }
	public static int watchedVideoForEarnCash { get { return PlayerPrefs.GetInt("watchedVideoForEarnCash"); } set { PlayerPrefs.SetInt("watchedVideoForEarnCash", value); } }
	public static int fo_fanpage_liked { get { return PlayerPrefs.GetInt("fo_fanpage_liked"); } set { PlayerPrefs.SetInt("fo_fanpage_liked", value); } }
	public static int ak_fanpage_liked { get { return PlayerPrefs.GetInt("ak_fanpage_liked"); } set { PlayerPrefs.SetInt("ak_fanpage_liked", value); } }
	public static int doublePack { get { return PlayerPrefs.GetInt("doublePack"); } set { PlayerPrefs.SetInt("doublePack", value); } }
	public static int shield { get { return PlayerPrefs.GetInt("shield"); } set { PlayerPrefs.SetInt("shield", value); } }
	public static int phantom { get { return PlayerPrefs.GetInt("phantom"); } set { PlayerPrefs.SetInt("phantom", value); } }
	public static int likeASir { get { return PlayerPrefs.GetInt("likeASir"); } set { PlayerPrefs.SetInt("likeASir", value); } }
	public static int likeASirON { get { return PlayerPrefs.GetInt("likeASirON"); } set { PlayerPrefs.SetInt("likeASirON", value); } }
	public static int tooth { get { return PlayerPrefs.GetInt("tooth"); } set { PlayerPrefs.SetInt("tooth", value); } }
	public static int toothON { get { return PlayerPrefs.GetInt("toothON"); } set { PlayerPrefs.SetInt("toothON", value); } }
	public static int swipe { get { return PlayerPrefs.GetInt("swipe"); } set { PlayerPrefs.SetInt("swipe", value); } }
	public static int carPrefab { get { return PlayerPrefs.GetInt("carPrefab"); } set { PlayerPrefs.SetInt("carPrefab", value); } }
	/// <summary>
	/// True only when exactly 1 is stored; any other value reads false.
	/// </summary>
	public static bool IsPaidUser { get { return PlayerPrefs.GetInt("IsPaidUser") == 1; } set { PlayerPrefs.SetInt("IsPaidUser", value ? 1 : 0); } }
	/// <summary>
	/// Never set reads as 1, so vibration starts on.
	/// </summary>
	public static bool vibration { get { return PlayerPrefs.GetInt("vibration", 1) == 1; } set { PlayerPrefs.SetInt("vibration", value ? 1 : 0); } }
	/// <summary>
	/// Never set reads as 1, so speeds start in km/h.
	/// </summary>
	public static bool IsKM { get { return PlayerPrefs.GetInt("IsKM", 1) == 1; } set { PlayerPrefs.SetInt("IsKM", value ? 1 : 0); } }

	/// <summary>
	/// The tank, from empty (0) to full (1); it is kept within those bounds so that running dry
	/// reads as exactly 0.
	/// </summary>
	public static float gas { get { return PlayerPrefs.GetFloat("gas", 1); } set { PlayerPrefs.SetFloat("gas", Mathf.Clamp01(value)); } }

	/// <summary>
	/// Per-car customisation indexes: prefabId 3 reads key carpaint3, and an unsaved one reads 0.
	/// </summary>
	public static int loadCarpaint(int prefabId) { return PlayerPrefs.GetInt("carpaint" + prefabId); }
	public static int loadRims(int prefabId) { return PlayerPrefs.GetInt("rims" + prefabId); }
	public static int loadFrontSpoiler(int prefabId) { return PlayerPrefs.GetInt("frontSpoiler" + prefabId); }
	public static int loadRearSpoiler(int prefabId) { return PlayerPrefs.GetInt("rearSpoiler" + prefabId); }
	public static int loadNeon(int prefabId) { return PlayerPrefs.GetInt("neon" + prefabId); }

	// The current run, not saved.
	public static float speed;
	/// <summary>
	/// These statics live only in memory and keep their values until the program restarts.
	/// </summary>
	public static bool summary;
	public static int number_of_games_played_from_startup;
	/// <summary>
	/// Set by NewScore to the run's score.
	/// </summary>
	public static int CashErnedForNewScore;

	/// <summary>
	/// Index 1 is the nitro capacity and index 3 the value of a chest.
	/// </summary>
	public static Ability[] abilities =
	{
		new Ability("ability0", 1),
		new Ability("ability1", 3, 4, 5, 6),
		new Ability("ability2", 1),
		new Ability("ability3", 1, 2, 3, 4)
	};

	/// <summary>
	/// The labels are mutable statics; EuroString is the euro sign written as a Unicode escape.
	/// </summary>
	public static string KMstring = "km/h";
	public static string MILstring = "mph";
	public static string DolarString = "$";
	public static string EuroString = "\u20ac";

	public static string UnitString()
	{
		// Matches Allerts.speedAllert, which converts to miles when IsKM is off.
		return IsKM ? KMstring : MILstring;
	}

	public static void Save()
	{
		// The setters only change PlayerPrefs in memory; this flushes them to storage.
		PlayerPrefs.Save();
	}

	public static void saveMyster()
	{
		// Does exactly what Save does.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The run's score is saved and paid out as cash one for one.
	/// </summary>
	public static void NewScore(int newScore)
	{
		// The score is replaced, not compared: a run of 300 after one of 900 leaves 300.
		score = newScore;
		CashErnedForNewScore = newScore;
	}

	public static void NewSpeed()
	{
		// Keeps the higher: with a record of 120 and a run speed of 110, the record stays 120.
		if (speed > speedRecord)
			speedRecord = speed;
	}

	public static void SetLastTimeForGas()
	{
		// The 64-bit binary form is kept as text because PlayerPrefs stores only ints, floats and
		// strings.
		PlayerPrefs.SetString("lastTimeForGas", DateTime.Now.ToBinary().ToString());
	}

	public static DateTime GetLastTimeForGas()
	{
		string saved = PlayerPrefs.GetString("lastTimeForGas");
		// An unsaved time reads as the current moment; saved text that is not a number makes
		// long.Parse throw.
		return saved == "" ? DateTime.Now : DateTime.FromBinary(long.Parse(saved));
	}

	/// <summary>
	/// True once SetGasRestartedTimerPreff stores 1, until SetOneFreeGas stores 0 again.
	/// </summary>
	public static bool IsGasRestartedTimerPreff { get { return PlayerPrefs.GetInt("gasRestartedTimer") == 1; } }

	public static void SetGasRestartedTimerPreff()
	{
		PlayerPrefs.SetInt("gasRestartedTimer", 1);
	}

	public static void SetOneFreeGas()
	{
		// Fills the tank and clears the restarted-timer flag.
		gas = 1;
		PlayerPrefs.SetInt("gasRestartedTimer", 0);
	}
}
