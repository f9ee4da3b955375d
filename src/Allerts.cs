using UnityEngine;

/// <summary>
/// The speed and chest multiplier alerts.
/// </summary>
public class Allerts : MonoBehaviour
{
	public TextMesh speedText;
	public TextMesh multiplierText;

	/// <summary>
	/// Shows the speed in the player's unit, followed by extra.
	/// </summary>
	public void speedAllert(float velocity, string extra)
	{
		float shown = velocity * 2.5f;
		if (!GameSettings.IsKM)
			shown *= 0.6213712f;
		speedText.text = (int)(shown + 0.5f) + extra;
	}

	public void ChestMultiplier()
	{
		multiplierText.text = "x" + PlayerManager.Score.ChestMultiplier;
	}

	public void ClearAll()
	{
		speedText.text = "";
		multiplierText.text = "";
	}
}
