/*
 * Reward handlers for ad-watched events. Start subscribes each handler to a static event on
 * AdColonyController, and OnDestroy removes those subscriptions. Each reward handler first passes
 * the reported outcome through CheckSucces, then Listener runs the reward delegate only on
 * success. On failure outside the main menu the failure window opens. CashListener also reports
 * the outcome to the menu event dispatcher and, on failure, adds 8 to GameSettings.videosAnnuled.
 */
using System;
using UnityEngine;

public class AdColonyListener : SingletonBehaviour<AdColonyListener>, IWakeUp
{
	public MenuButton onCashRewarded;

	public GameObject continueButton;

	public GameObject tryLater;

	public void WakeUp()
	{
	}

	public void Sleep()
	{
	}

	/// <summary>
	/// Runs the reward action only when success is true; otherwise it does nothing, so each caller
	/// handles failure itself.
	/// </summary>
	private void Listener(bool success, Action action)
	{
		if (success)
		{
			action();
		}
	}

	public void HealthPackListener(bool success, int amount)
	{
		// The incoming flag is replaced by the result of CheckSucces, so a positive amount or a
		// pending video counts as success even when success was false.
		success = CheckSucces(success, amount);
		Listener(success, delegate
		{
			GameSettings.health++;
			// Opens the health-earned window with the previous window as its return target.
			SingletonBehaviour<GuiManager>.instance.OpenWindow(SingletonBehaviour<GuiManager>.instance.onHealthEarnedWindow, SingletonBehaviour<GuiManager>.instance.previousWindow);
		});
		if (!success && !LevelsManager.IsInMainMenu)
		{
			Debug.Log("FAILURE");
			SingletonBehaviour<GuiManager>.instance.FilureWindow();
		}
	}

	public void ShieldItemListener(bool success, int amount)
	{
		success = CheckSucces(success, amount);
		Listener(success, delegate
		{
			GameSettings.shield++;
		});
		if (!success && !LevelsManager.IsInMainMenu)
		{
			Debug.Log("FAILURE");
			SingletonBehaviour<GuiManager>.instance.FilureWindow();
		}
	}

	public void NitroPackListener(bool success, int amount)
	{
		success = CheckSucces(success, amount);
		Listener(success, delegate
		{
			// In a level with a live PlayerManager, 1000000 is added straight to the car's nitro;
			// otherwise 100000 is added to the saved GameSettings.nitro.
			if (SingletonBehaviour<PlayerManager>.instance)
			{
				SingletonBehaviour<PlayerManager>.instance.Nitro.addNitro(1000000);
			}
			else
			{
				GameSettings.nitro += 100000;
			}
		});
		if (!success && !LevelsManager.IsInMainMenu)
		{
			Debug.Log("FAILURE");
			SingletonBehaviour<GuiManager>.instance.FilureWindow();
		}
	}

	public void FuelUpListener(bool success, int amount)
	{
		success = CheckSucces(success, amount);
		Listener(success, delegate
		{
			GameSettings.SetOneFreeGas();
		});
		if (!success && !LevelsManager.IsInMainMenu)
		{
			Debug.Log("FAILURE");
			SingletonBehaviour<GuiManager>.instance.FilureWindow();
		}
	}

	public void CashListener(bool success, int amount)
	{
		success = CheckSucces(success, amount);
		Listener(success, delegate
		{
			GameSettings.Cash += 250;
			SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.CashEarned();
		});
		// The cash failure is reported to the dispatcher even in the main menu; only the failure
		// window is limited to gameplay.
		if (!success)
		{
			GameSettings.videosAnnuled += 8;
			SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.CashFailure();
			if (!LevelsManager.IsInMainMenu)
			{
				Debug.Log("FAILURE");
				SingletonBehaviour<GuiManager>.instance.FilureWindow();
			}
		}
	}

	public void VideoNotAvailabe()
	{
		Debug.Log("NOT AVA");
		SingletonBehaviour<GuiManager>.instance.OpenWindow(SingletonBehaviour<GuiManager>.instance.earnVideoFailure, null);
		// With the debug override on and the forced state true, the health and fuel handlers are
		// called with success true. CheckSucces then returns that same true flag, so both rewards
		// are granted.
		if (SingletonBehaviour<DebugManager>.instance.adColony_debug && SingletonBehaviour<DebugManager>.instance.adColonyAdsState)
		{
			HealthPackListener(true, 1);
			FuelUpListener(true, 1);
			SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.CashEarned();
		}
		else
		{
			SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.CashFailure();
			if (!LevelsManager.IsInMainMenu)
			{
				SingletonBehaviour<GuiManager>.instance.FilureWindow();
			}
		}
	}

	/// <summary>
	/// These are static events, so the matching removals in OnDestroy stop them from holding
	/// handlers of a destroyed object.
	/// </summary>
	private void Start()
	{
		Debug.Log("ADCL _ START");
		AdColonyController.OnVideoNotAvailable += new Action(VideoNotAvailabe);
		AdColonyController.OnHealthPackAdWatched += new Action<bool, int>(HealthPackListener);
		AdColonyController.OnFuelUpAdWatched += new Action<bool, int>(FuelUpListener);
		AdColonyController.OnCashAdWatched += new Action<bool, int>(CashListener);
		AdColonyController.OnNitroAdWatched += new Action<bool, int>(NitroPackListener);
		AdColonyController.OnShieldAdWatched += new Action<bool, int>(ShieldItemListener);
	}

	private void OnDestroy()
	{
		Debug.Log("ADCL _ DESTROY");
		AdColonyController.OnVideoNotAvailable -= new Action(VideoNotAvailabe);
		AdColonyController.OnHealthPackAdWatched -= new Action<bool, int>(HealthPackListener);
		AdColonyController.OnFuelUpAdWatched -= new Action<bool, int>(FuelUpListener);
		AdColonyController.OnCashAdWatched -= new Action<bool, int>(CashListener);
		AdColonyController.OnNitroAdWatched -= new Action<bool, int>(NitroPackListener);
		AdColonyController.OnShieldAdWatched -= new Action<bool, int>(ShieldItemListener);
	}

	/// <summary>
	/// In debug mode the DebugManager flag alone decides. Otherwise the result is true if the
	/// caller reported success, if amount is positive, or if WatchVideo.dataTime lies more than 2
	/// seconds ahead. Example: success false, amount 0 and dataTime 5 s ahead gives true.
	/// </summary>
	private static bool CheckSucces(bool success, int amount)
	{
		bool result;
		if (SingletonBehaviour<DebugManager>.instance.adColony_debug)
		{
			result = SingletonBehaviour<DebugManager>.instance.adColonyAdsState;
		}
		else
		{
			bool videoPending = (WatchVideo.dataTime - DateTime.Now).TotalSeconds > 2.0;
			result = (videoPending || success || amount > 0);
		}
		return result;
	}
}
