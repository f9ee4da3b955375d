/*
 * Gameplay screen effects: a damage and turbo tint on a full-screen object, plus a wind particle
 * system. WakeUp activates the object, reads the world's sunset flag and starts with calm wind.
 * superWindOn and superWindOff swap the particle settings and set the plane shake on GuiManager.
 */
using UnityEngine;

public class CameraFX : SingletonBehaviour<CameraFX>, IWakeUp
{
	public GameObject damageScreen;

	public GameObject wind;

	private bool sunset;

	private float _lerpTurbo;

	public void WakeUp()
	{
		base.gameObject.SetActive(true);
		this.sunset = WorldManager.instance.sunset;
		this.superWindOff();
	}

	public void Sleep()
	{
		base.gameObject.SetActive(false);
	}

	public void superWindOn()
	{
		this.wind.gameObject.GetComponent<ParticleSystem>().emissionRate = 25f;
		this.wind.gameObject.GetComponent<ParticleSystem>().startSpeed = 80f;
		this.wind.gameObject.GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 0.75f);
		SingletonBehaviour<GuiManager>.instance.planeShake = 0.015f;
	}

	public void superWindOff()
	{
		this.wind.gameObject.GetComponent<ParticleSystem>().emissionRate = 5f;
		this.wind.gameObject.GetComponent<ParticleSystem>().startSpeed = 50f;
		this.wind.gameObject.GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 0.13671875f);
		SingletonBehaviour<GuiManager>.instance.planeShake = 0f;
	}

	private void Update()
	{
		// The tint grows with the square of damage; for example, damage 0.5 gives 0.125 + 0.105 =
		// 0.23.
		float damageTint = Mathf.Pow(SingletonBehaviour<PlayerManager>.instance.damage, 2f) / 2f + 0.105f;
		float turboTint = 0f;
		if (SingletonBehaviour<PlayerManager>.instance.carMovement.getTurboBonusMultiply() > 0f)
		{
			turboTint = 0.25f;
		}
		else
		{
			turboTint = 0f;
		}
		// Eases toward 0.25 while a turbo bonus is active and back toward 0 otherwise, so the
		// turbo tint fades instead of switching.
		this._lerpTurbo = Mathf.Lerp(this._lerpTurbo, turboTint, Time.deltaTime * 2f);
		// At sunset the full damage value goes into red; otherwise red is quartered, and green and
		// blue get small base values.
		if (this.sunset)
		{
			Color color = new Color(damageTint, 0.25f * damageTint + this._lerpTurbo * 1.4f, this._lerpTurbo * 1.1f, 1f);
			this.damageScreen.GetComponent<Renderer>().material.SetColor("_TintColor", color);
		}
		else
		{
			Color color2 = new Color(damageTint / 4f, 0.25f * damageTint + this._lerpTurbo * 1.4f + 0.02f, 0.05f + this._lerpTurbo * 1.1f, 1f);
			this.damageScreen.GetComponent<Renderer>().material.SetColor("_TintColor", color2);
		}
	}
}
