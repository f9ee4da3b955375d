using System;
using UnityEngine;

/// <summary>
/// An on/off button: shows its state and tells its listeners of a touch.
/// </summary>
public class ButtonSwitcher : MenuButton
{
	public GameObject on;
	public GameObject off;

	public event Action OnTouched;

	public void Change(bool state)
	{
		on.SetActive(state);
		off.SetActive(!state);
	}

	public override void OnTouch()
	{
		if (OnTouched != null)
			OnTouched();
	}
}
