/*
 * On-screen gameplay buttons for steering, nitro, a health pack and a debug kill. Start hides the
 * button when swipe control is chosen (GameSettings.swipe == 1) and destroys the kill button
 * outside debug mode. OnTouch dispatches on _controlButtonType to ControllerManager or to the
 * local helpers.
 */
using UnityEngine;

public class ButtonsControl : MenuButton
{
	public ButtonControlType _controlButtonType;

	/// <summary>
	/// Static, so it swaps left and right for every button at once; each button's Start resets it
	/// to false.
	/// </summary>
	public static bool inverseControl = false;

	private void Start()
	{
		ButtonsControl.inverseControl = false;
		if (GameSettings.swipe == 1)
		{
			base.gameObject.SetActive(false);
		}
		if (this._controlButtonType == ButtonControlType.KILL_ON_DEBUG && !SingletonBehaviour<DebugManager>.instance.debug_mode)
		{
			Object.Destroy(base.gameObject);
		}
	}

	public override void OnTouch()
	{
		switch (this._controlButtonType)
		{
		case ButtonControlType.LEFT:
			if (!ButtonsControl.inverseControl)
			{
				ControllerManager.instance.Left();
			}
			else
			{
				ControllerManager.instance.Right();
			}
			break;
		case ButtonControlType.RIGHT:
			if (!ButtonsControl.inverseControl)
			{
				ControllerManager.instance.Right();
			}
			else
			{
				ControllerManager.instance.Left();
			}
			break;
		case ButtonControlType.BOOST:
			this.Nitro();
			break;
		case ButtonControlType.HP:
			this.Health();
			break;
		case ButtonControlType.KILL_ON_DEBUG:
			// Adds a large amount of damage to the player.
			SingletonBehaviour<PlayerManager>.instance.damage += 666f;
			break;
		}
	}

	private void Nitro()
	{
		// While turbo is locked, the button sends Down instead of Up.
		if (SingletonBehaviour<PlayerManager>.instance.carMovement.turboLocked)
		{
			ControllerManager.instance.Down();
		}
		else
		{
			if (SingletonBehaviour<PlayerManager>.instance.Nitro.isEmpty)
			{
				this.OnEmptyNitro();
			}
			else
			{
				ControllerManager.instance.Up();
			}
		}
	}

	private void OnEmptyNitro()
	{
		if (!SingletonBehaviour<PlayerManager>.instance.killed)
		{
			SingletonBehaviour<GuiManager>.instance.NitroOut();
		}
	}

	private void Health()
	{
		if (!SingletonBehaviour<PlayerManager>.instance.killed)
		{
			if (GameSettings.health >= 1)
			{
				// A pack is spent only when there is damage to heal.
				if (SingletonBehaviour<PlayerManager>.instance.damage > 0.001f)
				{
					GameSettings.health--;
					// Sets damage below zero, scaled by resistance; for example, damageResistance
					// 1.5 gives -0.7.
					SingletonBehaviour<PlayerManager>.instance.damage = -(1.05f / SingletonBehaviour<PlayerManager>.instance._parametrs.damageResistance);
					Achievements.checkAndSet(8);
				}
			}
			else
			{
				// With no packs left, pauses the game and opens the health pack window.
				GuiManager.FastPause();
				SingletonBehaviour<GuiManager>.instance.OpenWindow(SingletonBehaviour<GuiManager>.instance.healtPackUp, null);
			}
		}
	}
}
