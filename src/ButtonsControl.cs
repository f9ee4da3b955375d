using UnityEngine;

public class ButtonsControl : MenuButton
{
	public ButtonControlType _controlButtonType;

	public static bool inverseControl = false;

	private void Start()
	{
		// Each button's Start resets the shared static inversion to false.
		ButtonsControl.inverseControl = false;
		bool flag = GameSettings.swipe == 1;
		if (flag)
		{
			base.gameObject.SetActive(false);
		}
		// The KILL_ON_DEBUG button is destroyed unless debug_mode is on.
		bool flag2 = this._controlButtonType == ButtonControlType.KILL_ON_DEBUG && !SingletonBehaviour<DebugManager>.instance.debug_mode;
		if (flag2)
		{
			Object.Destroy(base.gameObject);
		}
	}

	public override void OnTouch()
	{
		switch (this._controlButtonType)
		{
		case ButtonControlType.LEFT:
			bool flag = !ButtonsControl.inverseControl;
			if (flag)
			{
				ControllerManager.instance.Left();
			}
			else
			{
				ControllerManager.instance.Right();
			}
			break;
		case ButtonControlType.RIGHT:
			bool flag2 = !ButtonsControl.inverseControl;
			if (flag2)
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
			SingletonBehaviour<PlayerManager>.instance.damage += 666f;
			break;
		}
	}

	private void Nitro()
	{
		// While turbo is locked, boost sends Down instead of Up. Empty nitro opens NitroOut unless
		// the player is killed.
		bool turboLocked = SingletonBehaviour<PlayerManager>.instance.carMovement.turboLocked;
		if (turboLocked)
		{
			ControllerManager.instance.Down();
		}
		else
		{
			bool isEmpty = SingletonBehaviour<PlayerManager>.instance.Nitro.isEmpty;
			if (isEmpty)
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
		bool flag = !SingletonBehaviour<PlayerManager>.instance.killed;
		if (flag)
		{
			SingletonBehaviour<GuiManager>.instance.NitroOut();
		}
	}

	private void Health()
	{
		bool flag = !SingletonBehaviour<PlayerManager>.instance.killed;
		if (flag)
		{
			// With no packs, the game fast-pauses and opens the pack window. With packs, one is
			// spent only if damage is above 0.001.
			bool flag2 = GameSettings.health >= 1;
			if (flag2)
			{
				bool flag3 = SingletonBehaviour<PlayerManager>.instance.damage > 0.001f;
				if (flag3)
				{
					GameSettings.health--;
					// Damage goes negative, scaled by resistance. For example, resistance 1.5
					// gives -0.7.
					SingletonBehaviour<PlayerManager>.instance.damage = -(1.05f / SingletonBehaviour<PlayerManager>.instance._parametrs.damageResistance);
					Achievements.checkAndSet(8);
				}
			}
			else
			{
				GuiManager.FastPause();
				SingletonBehaviour<GuiManager>.instance.OpenWindow(SingletonBehaviour<GuiManager>.instance.healtPackUp, null);
			}
		}
	}
}
