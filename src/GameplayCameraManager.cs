/*
 * Chase camera for gameplay. Awake stores the static instance; WakeUp activates the object,
 * records the starting field of view and places the camera with SetStartCamera. The Set* methods
 * only choose a target offset, which Update eases currentOffset toward each frame while following
 * the player. Shake adds a short alternating jolt through _shake, which Update applies. Update
 * needs PlayerManager.instance.player to exist.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameplayCameraManager : MonoBehaviour, IWakeUp
{
	private static GameplayCameraManager _instance;

	public Camera PlayerCamera;

	public float fovZOffsetModifed = 0f;

	public float damping = 1f;

	public float cameraCentering = 1.5f;

	public float fov = 50f;

	public float turboFovChange = 10f;

	public float fovZOffset = 2f;

	[HideInInspector]
	public Vector3 currentOffset;

	/// <summary>
	/// Target offset chosen by the Set* methods.
	/// </summary>
	private Vector3 currentActiveOffset;

	public Vector3 planeOffset;

	public Vector3 chopperOffset;

	public Vector3 startOffset;

	public Vector3 normalOffset;

	public Vector3 pursuitStartOffset;

	public Vector3 pursuitOffset;

	/// <summary>
	/// Second stage of smoothing on distance, following currentOffset.z four times faster than the
	/// base rate.
	/// </summary>
	private float _smoothZOffset;

	/// <summary>
	/// Field of view recorded in WakeUp, which fov eases back to after any change.
	/// </summary>
	private float _initialFov;

	/// <summary>
	/// Shake displacement from ShakeCoroutine; reset to zero when a shake ends.
	/// </summary>
	private Vector2 _shake;

	public bool pause;

	public static GameplayCameraManager instance
	{
		get
		{
			return GameplayCameraManager._instance;
		}
	}

	private void Awake()
	{
		GameplayCameraManager._instance = this;
	}

	public void Sleep()
	{
		base.gameObject.SetActive(false);
	}

	public void WakeUp()
	{
		base.gameObject.SetActive(true);
		this._initialFov = this.fov;
		this._shake = new Vector2(0f, 0f);
		this.PlayerCamera = base.GetComponent<Camera>();
		this.SetStartCamera();
	}

	public void SetStartCamera()
	{
		this.fovZOffsetModifed = 0f;
		base.transform.localPosition = Vector3.zero;
		base.transform.localRotation = Quaternion.identity;
		// Pursuit runs start from their own offset; in either case the target becomes
		// normalOffset, so the camera eases from the start view to the normal one.
		if (LevelsManager.currentLevel.scenario == Level.ScenarioType.PursuitRun)
		{
			this.currentOffset = this.pursuitStartOffset;
		}
		else
		{
			this.currentOffset = this.startOffset;
		}
		this.currentActiveOffset = this.normalOffset;
		this._smoothZOffset = this.currentOffset.z;
		// Moves the camera 80 units to the left; on its first pass Update clamps x back into
		// -8.5..8.5.
		this.PlayerCamera.transform.position += Vector3.right * -80f + Vector3.up * this.currentOffset.y;
		this.PlayerCamera.transform.LookAt(new Vector3(this.PlayerCamera.transform.position.x * 0.25f + this._shake.x, this.currentOffset.x, 0f), Vector3.up);
	}

	public void SetNormalCamera()
	{
		this.currentActiveOffset = this.normalOffset;
	}

	public void SetChopperCamera()
	{
		this.currentActiveOffset = this.chopperOffset;
	}

	public void SetPursuitStartCamera()
	{
		this.currentActiveOffset = this.pursuitStartOffset;
	}

	public void SetPursuitCamera()
	{
		this.currentActiveOffset = this.pursuitOffset;
	}

	public void setPlaneCamera()
	{
		this.currentActiveOffset = this.planeOffset;
	}

	public void setDroppingCamera()
	{
		this.currentActiveOffset = this.normalOffset;
		// Same as the normal view but 0.2 higher.
		this.currentActiveOffset.y += 0.2f;
	}

	public void setCustomCamera(Vector3 cameraValue)
	{
		this.currentActiveOffset = cameraValue;
	}

	public void Shake(float strength = 0.1f, int times = 2, float dying = 0.925f)
	{
		base.StartCoroutine(this.ShakeCoroutine(strength, times, dying));
	}

	private IEnumerator ShakeCoroutine(float strength, int times, float dying)
	{
		// Takes x and y from a 3D unit direction, so the 2D jolt is at most strength long.
		Vector2 shake = UnityEngine.Random.insideUnitSphere.normalized * strength;
		int i = 0;
		while (i < times)
		{
			// The sign alternates each step and the jolt is removed after 0.02 s, so it never
			// accumulates. Each step shrinks by dying; for example, 0.1 becomes 0.0925.
			this._shake += Mathf.Pow(-1f, i) * shake;
			yield return new WaitForSeconds(0.02f);
			this._shake -= Mathf.Pow(-1f, i) * shake;
			shake *= dying;
			i++;
		}
		this._shake = Vector2.zero;
		yield break;
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.P))
		{
			// The P key sets the time scale to 0.1; nothing here restores it.
			Time.timeScale = 0.1f;
		}
		if (!this.pause)
		{
			// Height and distance add a slow sine sway (±0.25 and ±0.2) on top of the target.
			this.currentOffset.y = Mathf.Lerp(this.currentOffset.y, this.currentActiveOffset.y + Mathf.Sin(Time.time * 0.5f) / 4f, Time.deltaTime);
			this.currentOffset.z = Mathf.Lerp(this.currentOffset.z, this.currentActiveOffset.z + Mathf.Sin(Time.time * 0.2f) * 0.2f, Time.deltaTime);
			this.currentOffset.x = Mathf.Lerp(this.currentOffset.x, this.currentActiveOffset.x, Time.deltaTime);
			// Horizontal follow divides the player's x by cameraCentering; for example, a player
			// at 6 with 1.5 gives a target of 4.
			float x = Mathf.Lerp(base.GetComponent<Camera>().transform.position.x, SingletonBehaviour<PlayerManager>.instance.player.transform.position.x / this.cameraCentering, this.damping * Time.deltaTime);
			float y = Mathf.Lerp(base.GetComponent<Camera>().transform.position.y, this.currentOffset.y + this._shake.y, this.damping * Time.deltaTime);
			this._smoothZOffset = Mathf.Lerp(this._smoothZOffset, this.currentOffset.z, 4f * Time.deltaTime);
			// Position is clamped to x -8.5..8.5 and y 0.1..7, and z stays _smoothZOffset behind
			// the player.
			base.GetComponent<Camera>().transform.position = new Vector3(Mathf.Clamp(x - this._shake.x, -8.5f, 8.5f), Mathf.Clamp(y - this._shake.y, 0.1f, 7f), SingletonBehaviour<PlayerManager>.instance.player.transform.position.z - this._smoothZOffset);
			// Looks at a point at a quarter of the camera's x, at height currentOffset.x. The up
			// vector tilts by the camera's sideways distance from the player divided by 60, which
			// rolls the view.
			base.GetComponent<Camera>().transform.LookAt(new Vector3(x * 0.25f + this._shake.x, this.currentOffset.x + this._shake.y, SingletonBehaviour<PlayerManager>.instance.player.transform.position.z), Vector3.up + Vector3.right * (x - SingletonBehaviour<PlayerManager>.instance.player.transform.position.x) / 60f);
			// fov eases back to _initialFov, then the camera's field of view eases toward fov, so
			// any change to fov fades out in two stages.
			this.fov = Mathf.Lerp(this.fov, this._initialFov, 1f * Time.deltaTime);
			base.GetComponent<Camera>().fieldOfView = Mathf.Lerp(base.GetComponent<Camera>().fieldOfView, this.fov, Time.deltaTime);
		}
	}
}
