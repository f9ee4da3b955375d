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

	/// <summary>
	/// The empty override means touching this button does nothing here.
	/// </summary>
	public override void OnTouch()
	{
	}
}
