// Stand-in for the Unity engine: scripts, with coroutines and Invoke.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = World.FindMethod(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)method.Invoke(this, null), methodName);
		}

		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			// The coroutine starts even on an inactive object, where Unity logs an error and
			// starts nothing.
			Coroutine c = new Coroutine(this, routine, methodName);
			World.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in World.coroutines)
				if (c.owner == this && c.name == methodName)
					c.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			World.invokes.Add(new World.Invocation { target = this, method = methodName, at = Time.time + time });
		}
	}
}
