using UnityEngine;

/// <summary>
/// The pool of explosions: an inactive one is free.
/// </summary>
public class ExplotionManager : SingletonBehaviour<ExplotionManager>
{
	public void ReturnElement(ExplosionController explosion)
	{
		explosion.gameObject.SetActive(false);
		explosion.transform.parent = transform;
	}
}
