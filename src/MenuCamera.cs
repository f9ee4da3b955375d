using UnityEngine;

/// <summary>
/// A place the menu camera moves to; the menus under it share its id.
/// </summary>
public class MenuCamera : MonoBehaviour
{
	public int id;
}
