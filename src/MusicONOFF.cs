/*
 * Holds the global music flag, which is loaded from the PlayerPrefs key "music" with a default of
 * on. Start and every button touch push the flag to the switch and raise TurnOnOf; each touch also
 * flips the flag and saves it.
 */
using UnityEngine;

using System;

public class MusicONOFF : MonoBehaviour
{
	public static bool music = false;

	public static Action TurnOnOf;
	public ButtonSwitcher button;

	void Awake()
	{
		music = PlayerPrefs.GetInt("music", 1) == 1 ? true : false;
	}

	private void Init()
	{
		button.Change(music);

		if (TurnOnOf != null)
		{
			TurnOnOf();
		}
	}

	void OnEnable()
	{
		button.OnTouched += OnChange;
	}

	void OnDisable()
	{
		button.OnTouched -= OnChange;
	}

	void Start()
	{
		Init();
	}

	void OnChange()
	{
		music = !music;
		Init();
		PlayerPrefs.SetInt("music", music ? 1 : 0);
	}
}
