// Stand-in for the Unity engine: Debug writes to the console; DrawRay draws nothing.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}
	}
}
