/*
 * Button that switches the main menu to camera CameraIndex and hides the linked Buy object.
 */
using UnityEngine;

public class CameraChangerAndHide : MenuButton
{
	public Buy toHide;

	public int CameraIndex = 3;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void OnTouch()
	{
		MainMenuControler.instance.ChangeMenuCamera(CameraIndex, false);
		toHide.gameObject.SetActive(false);
	}
}
