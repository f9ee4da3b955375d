using UnityEngine;

public class MenuButton : MonoBehaviour
{
	public virtual void OnTouch()
	{
	}

	// A touch released on the button's collider.
	void OnMouseUpAsButton()
	{
		OnTouch();
	}
}
