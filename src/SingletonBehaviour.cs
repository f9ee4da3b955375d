using UnityEngine;

/// <summary>
/// Gives each script type one instance: the one registered in instance_, else the active one
/// found in the scene.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance_;

	public static T instance
	{
		get
		{
			if (instance_ == null)
				instance_ = FindObjectOfType(typeof(T)) as T;
			return instance_;
		}
	}
}
