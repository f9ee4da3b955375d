using UnityEngine;

/// <summary>
/// Fills the tank: the first time for free, after that through the fuel-up ad.
/// </summary>
public class FillGasButton : MenuButton
{
	public static bool first_free_gas = false;

	public override void OnTouch()
	{
		if (first_free_gas)
		{
			first_free_gas = false;
			PlayerPrefs.SetInt("firstTimeGass", 0);
			GameSettings.SetOneFreeGas();
			SingletonBehaviour<GuiManager>.instance.ContinueGameplay();
		}
		else
		{
			SingletonBehaviour<AdColonyController>.instance.FuelUpAd();
		}
	}
}
