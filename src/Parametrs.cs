using UnityEngine;

/// <summary>
/// A car's settings.
/// </summary>
public class Parametrs : MonoBehaviour
{
	public int prefabId;
	public float damageResistance = 1;

	/** nitro burnt per second of turbo */
	public float turboBurning = 1;

	/** wheel speed shown in the main menu */
	public float mainMenuVelocity = 10;

	public GameObject[] mysteryBoxExtras;

	public void MBextrasON()
	{
		foreach (GameObject extra in mysteryBoxExtras)
			extra.SetActive(true);
	}
}
