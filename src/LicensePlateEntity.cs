/*
 * Puts its texture on the main material of an object's Renderer.
 */
using UnityEngine;

public class LicensePlateEntity
{
	public Texture texture;

	public void ChangeTexture(GameObject obj)
	{
		obj.GetComponent<Renderer>().material.mainTexture = texture;
	}
}
