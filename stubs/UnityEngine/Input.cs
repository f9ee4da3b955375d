// Stand-in for the Unity engine: key presses, given by the host for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape,
		P
	}

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}
}
