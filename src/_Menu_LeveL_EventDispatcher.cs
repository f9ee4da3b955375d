/*
 * A scene singleton whose static ShowHandler and HideHandler carry a menu id, and
 * MainMenuControler raises them on each camera move. The update methods write score, nitro, cash
 * and gas into their TextMesh fields. CashEarned and CashFailure only switch their objects on.
 */
using System;
using FenveRia;
using UnityEngine;

/// <summary>
/// Menus announce their id through ShowHandler and HideHandler; the HUD texts and notices are
/// refreshed here.
/// </summary>
public class _Menu_LeveL_EventDispatcher : SingletonBehaviour<_Menu_LeveL_EventDispatcher>
{
	public static Action<int> ShowHandler;
	public static Action<int> HideHandler;

	public TextMesh score;
	public TextMesh boost;
	public TextMesh totalScore;
	public TextMesh fillGas;
	public GameObject cashEarned;
	public GameObject cashFailure;

	public void UpdateScore()
	{
		score.text = DotString.Convert(PlayerManager.Score.value);
	}

	public void UpdateBoost()
	{
		boost.text = SingletonBehaviour<PlayerManager>.instance.Nitro.getNitro().ToString("F1");
	}

	public void UpdateTotal_Score()
	{
		totalScore.text = DotString.Convert(GameSettings.Cash);
	}

	public void UpdateFillGas()
	{
		// The int cast cuts off the decimals, so a gas of 0.756 shows 75%.
		fillGas.text = (int)(GameSettings.gas * 100) + "%";
	}

	public void CashEarned()
	{
		cashEarned.SetActive(true);
	}

	public void CashFailure()
	{
		cashFailure.SetActive(true);
	}
}
