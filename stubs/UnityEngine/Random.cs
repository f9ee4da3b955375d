// Stand-in for the Unity engine: random numbers (seeded anew when the world is reset).
namespace UnityEngine
{
	public static class Random
	{
		internal static System.Random source = new System.Random(0);

		/// <summary>An int from min up to, but not including, max.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : source.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		public static float value { get { return (float)source.NextDouble(); } }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.magnitude > 1);
				return v;
			}
		}
	}
}
