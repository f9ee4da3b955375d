using UnityEngine;

/// <summary>
/// The stars the run has reached.
/// </summary>
public class StarsHardness : SingletonBehaviour<StarsHardness>
{
	public GameObject[] stars;

	public void SetUp()
	{
		foreach (GameObject star in stars)
			star.SetActive(false);
	}

	// A negative n lights no star.
	public void TurnOnStar(int n)
	{
		if (n >= 0 && n < stars.Length)
			stars[n].SetActive(true);
	}
}
