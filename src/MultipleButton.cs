/*
 * Menu button that passes a single touch on to every button in its array, in array order.
 */
using UnityEngine;

public class MultipleButton : MenuButton {

	public MenuButton[] buttons;

	public override void OnTouch()
	{
		foreach(MenuButton b in buttons)
		{
			b.OnTouch();
		}
	}
}
