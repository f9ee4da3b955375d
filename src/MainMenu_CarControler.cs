using UnityEngine;

public class MainMenu_CarControler : MonoBehaviour
{
	public static MainMenu_CarControler instance;

	// The car shown in the main menu.
	public GameObject currentCarObject;

	void Awake()
	{
		instance = this;
	}
}
