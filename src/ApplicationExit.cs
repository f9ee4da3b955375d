/*
 * Menu button that quits the application when touched.
 */
using UnityEngine;

public class ApplicationExit : MenuButton
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void OnTouch()
	{
		Application.Quit();
	}
}
