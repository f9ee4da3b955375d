// Stand-in for the Unity engine: a GameObject holds its components and its active state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool keepOnLoad;

		public bool activeSelf { get; internal set; }
		public int layer;
		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		/// <summary>A new object stands in the scene, active.</summary>
		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			activeSelf = true;
			transform = (Transform)Attach(typeof(Transform));
			if (register)
			{
				inScene = true;
				World.objects.Add(this);
			}
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return activeSelf && inScene && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
			{
				if (value)
					World.Activate(this);
				else
					World.Deactivate(this);
			}
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			Component c = Attach(type);
			if (activeInHierarchy && c is MonoBehaviour m)
				World.Wake(m);
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		/// <summary>Finds an active object in the scene by name.</summary>
		public static GameObject Find(string name)
		{
			// Only the object's own name is compared, so a path such as "a/b" finds nothing here,
			// while Unity follows such a path down the hierarchy.
			foreach (GameObject go in World.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}
}
