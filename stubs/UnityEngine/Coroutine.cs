// Stand-in for the Unity engine: coroutines and what they may yield.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { NextFrame, Seconds, EndOfFrame }

		internal readonly MonoBehaviour owner;
		internal readonly string name;
		internal bool done;
		internal Wait wait;
		internal float resumeAt;
		internal int yieldFrame;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			this.owner = owner;
			this.name = name;
			stack.Push(routine);
		}

		/// <summary>Runs until the next yield; a yielded IEnumerator runs nested.</summary>
		internal void Step()
		{
			while (stack.Count > 0 && !done)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (System.Exception e)
				{
					World.Report(e);
					break;
				}
				if (!moved)
				{
					stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				yieldFrame = World.frame;
				// Other values, a Coroutine too, resume next frame; Unity waits until a yielded
				// Coroutine ends.
				if (y is WaitForSeconds w)
				{
					wait = Wait.Seconds;
					resumeAt = Time.time + w.seconds;
				}
				else
					wait = y is WaitForEndOfFrame ? Wait.EndOfFrame : Wait.NextFrame;
				return;
			}
			done = true;
		}
	}
}
