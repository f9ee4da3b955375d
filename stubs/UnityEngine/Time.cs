// Stand-in for the Unity engine: game time, scaled by timeScale, and real time.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's scaled time; inside FixedUpdate the fixed step.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		public static float realtimeSinceStartup { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeSinceLevelLoad { get; internal set; }
	}
}
