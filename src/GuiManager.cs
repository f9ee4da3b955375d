/*
 * Keeps one gameplay window open at a time: OpenWindow hides the last window before showing the
 * next and records the caller's previous one, and ContinueGameplay closes it and restores time.
 * Start records the rest position and wakes every IWakeUp it finds; Update jitters the GUI by the
 * sum of three shakes, fades damage shake and passes Escape to the registered back button.
 */
using UnityEngine;

/// <summary>
/// The gameplay screens: one window open at a time, the GUI's shake and the device's back key.
/// </summary>
public class GuiManager : SingletonBehaviour<GuiManager>
{
	public GameObject healtPackUp;
	public GameObject moreGold;
	public GameObject moreHealth;
	public GameObject onHealthEarnedWindow;
	public GameObject earnVideoFailure;
	public GameObject failureWindow;
	public GameObject nitroOutWindow;
	public GameObject endGameWindow;
	public GameObject careerEndWindow;
	public GameObject careerSuccessWindow;
	public GameObject gasOutFirstTimeWindow;
	public GameObject gasOutWindow;
	public TextMesh gasOutTime;

	[HideInInspector]
	public GameObject previousWindow;

	public float planeShake;
	public float damageShake;
	public float speedShake;

	GameObject openWindow;
	BackButton backButton;
	Vector3 restPosition;

	void Start()
	{
		restPosition = transform.localPosition;

		// A run begins: wake the camera, its effects and the ad listener.
		foreach (MonoBehaviour m in FindObjectsOfType(typeof(MonoBehaviour)))
		{
			IWakeUp sleeper = m as IWakeUp;
			if (sleeper != null)
				sleeper.WakeUp();
		}
	}

	void Update()
	{
		// Each frame's offset is taken from the rest position, so shaking never drifts.
		transform.localPosition = restPosition + Random.insideUnitSphere * (planeShake + damageShake + speedShake);
		// Damage shake eases toward 0 at rate 5 per second; plane and speed shake stay as set.
		damageShake = Mathf.Lerp(damageShake, 0, 5 * Time.deltaTime);

		// Escape only acts when a back button is set and visible in the hierarchy.
		if (Input.GetKeyDown(KeyCode.Escape) && backButton != null && backButton.gameObject.activeInHierarchy)
			backButton.OnTouch();
	}

	public void SetupBackButton(BackButton button)
	{
		backButton = button;
	}

	public void OpenWindow(GameObject window, GameObject previous)
	{
		if (openWindow != null)
			openWindow.SetActive(false);
		window.SetActive(true);
		openWindow = window;
		previousWindow = previous;
	}

	public void Back(GameObject menu)
	{
		OpenWindow(menu, null);
	}

	public void ContinueGameplay()
	{
		if (openWindow != null)
			openWindow.SetActive(false);
		openWindow = null;
		// Restores the time scale that FastPause set to 0.
		Time.timeScale = 1;
	}

	public static void FastPause()
	{
		Time.timeScale = 0;
	}

	public void FilureWindow()
	{
		// The failure window records the window it covers as previousWindow.
		OpenWindow(failureWindow, openWindow);
	}

	public void NitroOut()
	{
		OpenWindow(nitroOutWindow, null);
	}

	public void EndGameMenu()
	{
		OpenWindow(endGameWindow, null);
		// Announces id 1, which listeners with that menu id act on.
		if (_Menu_LeveL_EventDispatcher.ShowHandler != null)
			_Menu_LeveL_EventDispatcher.ShowHandler(1);
	}

	public void EndGameMenuAtCareer()
	{
		OpenWindow(careerEndWindow, null);
	}

	public void SuccessfulLevelMenuAtCareer()
	{
		OpenWindow(careerSuccessWindow, null);
	}

	// The gas windows pause the run until the tank is filled.
	public void GasOutFirstTime()
	{
		FastPause();
		OpenWindow(gasOutFirstTimeWindow, null);
	}

	public void GasOut(int seconds)
	{
		FastPause();
		// For example, 125 seconds shows as 2:05.
		gasOutTime.text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
		OpenWindow(gasOutWindow, null);
	}
}
