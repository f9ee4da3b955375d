/// <summary>
/// Scene singleton holding the id of the menu the camera now shows.
/// </summary>
public class MainMenuCameraManager : SingletonBehaviour<MainMenuCameraManager>
{
	public int current_MenuCamera_id;
}
