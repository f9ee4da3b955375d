// Stand-in for the Unity engine: the running application and its levels.
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(Path.GetTempPath(), "unity-stand-in");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			World.QuitRequested = true;
		}

		/// <summary>Logs the address; the host reads the last one from World.OpenedURL.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
			World.OpenedURL = url;
		}

		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			World.pendingLevel = name;
		}
	}
}
