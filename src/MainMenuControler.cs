/*
 * Forward moves push the current menu id on the way stack; Back pops it and moves there without
 * pushing, so each Back undoes one forward move and does nothing when the stack is empty. Each
 * move raises HideHandler for the old id, places the view at the MenuCamera with the new id,
 * stores that id in MainMenuCameraManager and raises ShowHandler.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the main menu's camera between the menus and remembers the way back.
/// </summary>
public class MainMenuControler : MonoBehaviour
{
	public static MainMenuControler instance;

	public Transform view;
	public MenuCamera[] menus;
	public MenuCamera Stores;
	public MenuCamera BoosterPacksMenu;

	Stack<int> way = new Stack<int>();

	void Awake()
	{
		instance = this;
	}

	public void ChangeMenuCamera(int id, bool back)
	{
		int current = SingletonBehaviour<MainMenuCameraManager>.instance.current_MenuCamera_id;
		if (!back)
			way.Push(current);

		if (_Menu_LeveL_EventDispatcher.HideHandler != null)
			_Menu_LeveL_EventDispatcher.HideHandler(current);

		foreach (MenuCamera menu in menus)
		{
			// With no matching id the view stays where it is, yet the stored id and both handlers
			// still change.
			if (menu.id == id)
			{
				view.position = menu.transform.position;
				view.rotation = menu.transform.rotation;
			}
		}
		SingletonBehaviour<MainMenuCameraManager>.instance.current_MenuCamera_id = id;

		if (_Menu_LeveL_EventDispatcher.ShowHandler != null)
			_Menu_LeveL_EventDispatcher.ShowHandler(id);
	}

	public void Back()
	{
		if (way.Count > 0)
			ChangeMenuCamera(way.Pop(), true);
	}

	public void BoosterPacks()
	{
		ChangeMenuCamera(BoosterPacksMenu.id, false);
	}
}
