using UnityEngine;

namespace FenveRia
{
	/// <summary>
	/// Real frame time, unaffected by timeScale, for menus that animate while the game is paused.
	/// </summary>
	public class TimeManager : MonoBehaviour
	{
		static TimeManager _instance;

		public float deltaTime;

		float lastTime;

		public static TimeManager instance
		{
			get
			{
				if (_instance == null)
					_instance = new GameObject("TimeManager").AddComponent<TimeManager>();
				return _instance;
			}
		}

		void Awake()
		{
			lastTime = Time.realtimeSinceStartup;
		}

		void Update()
		{
			deltaTime = Time.realtimeSinceStartup - lastTime;
			lastTime = Time.realtimeSinceStartup;
		}
	}
}
