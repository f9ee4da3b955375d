// Stand-in for the Unity engine: components and behaviours that can be switched on and off.

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool alive { get { return !destroyed && !gameObject.destroyed; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		/// <summary>Copies the engine's own state when the object is instantiated.</summary>
		internal virtual void CopyFrom(Component source)
		{
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledSelf = true;

		/// <summary>Sends OnEnable or OnDisable to a script on an active object.</summary>
		public bool enabled
		{
			get { return enabledSelf; }
			set
			{
				if (enabledSelf == value)
					return;
				enabledSelf = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
					World.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
