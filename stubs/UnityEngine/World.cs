// Stand-in for the Unity engine: the host's side. The engine's loop runs here frame by frame,
// sending the scripts their messages in the engine's order. Every public member is host-only:
// the example and the tests play the engine's part with them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class World
	{
		internal struct Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float at;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static string pendingLevel;
		internal static int frame;
		static float fixedTime;
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static readonly List<string> levels = new List<string>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>Exceptions thrown by scripts: logged and kept, as the engine logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>The last address given to Application.OpenURL.</summary>
		public static string OpenedURL { get; internal set; }

		public static bool QuitRequested { get; internal set; }

		/// <summary>Runs one frame of deltaTime real seconds.</summary>
		public static void Frame(float deltaTime = 1 / 60f)
		{
			frame++;
			Time.realtimeSinceStartup += deltaTime;
			Input.down = new HashSet<KeyCode>(nextKeys);
			nextKeys.Clear();

			StartPending();

			float scaled = deltaTime * Time.timeScale;
			fixedTime += scaled;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour m in Running())
					Send(m, "FixedUpdate");
				foreach (GameObject go in objects.ToArray())
					if (go.activeInHierarchy && go.GetComponent<Rigidbody>() is Rigidbody body)
						body.Step(Time.fixedDeltaTime);
			}

			Time.deltaTime = scaled;
			Time.time += scaled;
			Time.timeSinceLevelLoad += scaled;
			foreach (MonoBehaviour m in Running())
				Send(m, "Update");

			Resume(c => c.wait == Coroutine.Wait.NextFrame ? c.yieldFrame < frame : c.wait == Coroutine.Wait.Seconds && Time.time >= c.resumeAt);
			foreach (Invocation i in invokes.Where(i => Time.time >= i.at).ToArray())
			{
				invokes.Remove(i);
				if (i.target)
					Call(i.target, FindMethod(i.target.GetType(), i.method, 0), null);
			}
			Resume(c => c.wait == Coroutine.Wait.EndOfFrame);

			foreach (Object o in pendingDestroy.ToArray())
				DestroyNow(o);
			pendingDestroy.Clear();
			if (pendingLevel != null)
				LoadLevel();
		}

		/// <summary>Runs frames for the given span of real seconds.</summary>
		public static void Run(float seconds, float deltaTime = 1 / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime)
				Frame(deltaTime);
		}

		/// <summary>The key reads as pressed in the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			nextKeys.Add(key);
		}

		/// <summary>A touch released on the object: OnMouseUpAsButton, when it is active and its collider enabled.</summary>
		public static void Touch(GameObject go)
		{
			Collider collider = go.GetComponent<Collider>();
			if (go.activeInHierarchy && collider != null && collider.enabled)
				SendMessage(go, "OnMouseUpAsButton");
		}

		/// <summary>Sends a message, such as OnTriggerEnter or OnCollisionEnter, to the object's enabled scripts.</summary>
		public static void SendMessage(GameObject go, string message, params object[] args)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour m && m.enabled && !m.destroyed)
					Send(m, message, args);
		}

		/// <summary>A prefab: an object kept out of the scene, which Instantiate copies into it.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>Empties the scene, preferences and clocks, with levelName as the loaded level.</summary>
		public static void Reset(string levelName = "")
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			objects.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			invokes.Clear();
			nextKeys.Clear();
			Input.down.Clear();
			Errors.Clear();
			pendingLevel = null;
			OpenedURL = null;
			QuitRequested = false;
			frame = 0;
			fixedTime = 0;
			Time.time = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = Time.deltaTime = 0;
			Time.timeScale = 1;
			Random.source = new System.Random(0);
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = levelName;
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour m && m.started && m.enabled && !m.destroyed && go.activeInHierarchy)
						yield return m;
		}

		static void StartPending()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (GameObject go in objects.ToArray())
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour m && !m.started && m.awoken && m.enabled && !m.destroyed && go.activeInHierarchy)
						{
							m.started = true;
							any = true;
							Send(m, "Start");
						}
			}
		}

		static void Resume(Func<Coroutine, bool> due)
		{
			coroutines.RemoveAll(c => c.done || !c.owner);
			foreach (Coroutine c in coroutines.Where(due).ToArray())
				if (!c.done && c.owner)
					c.Step();
		}

		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad)
					DestroyNow(go);
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			if (!levels.Contains(name))
				levels.Add(name);
			foreach (GameObject go in objects.ToArray())
				SendMessage(go, "OnLevelWasLoaded", levels.IndexOf(name));
		}

		/// <summary>Awake and OnEnable for the scripts of an object that has just become active, children included.</summary>
		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed)
				{
					if (!m.awoken)
						Wake(m);
					else if (m.enabled)
						Send(m, "OnEnable");
				}
			foreach (Transform child in go.transform.children.ToArray())
				Activate(child.gameObject);
		}

		internal static void Wake(MonoBehaviour m)
		{
			m.awoken = true;
			Send(m, "Awake");
			if (m.enabled && !m.destroyed)
				Send(m, "OnEnable");
		}

		/// <summary>OnDisable for the scripts of an object that is no longer active; its coroutines stop.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Deactivate(child.gameObject);
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour m && m.awoken && !m.destroyed)
				{
					if (m.enabled)
						Send(m, "OnDisable");
					StopCoroutines(m);
				}
		}

		static void StopCoroutines(MonoBehaviour m)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == m)
					c.done = true;
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject go)
			{
				if (go.activeInHierarchy)
					Deactivate(go);
				DestroyTree(go);
				go.transform.SetParentLocal(null);
			}
			else if (o is MonoBehaviour m)
			{
				if (m.awoken && m.enabled && m.gameObject.activeInHierarchy)
					Send(m, "OnDisable");
				if (m.awoken)
					Send(m, "OnDestroy");
				StopCoroutines(m);
				m.destroyed = true;
				m.gameObject.components.Remove(m);
			}
			else if (o is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
				o.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour m && m.awoken)
					Send(m, "OnDestroy");
				if (c is MonoBehaviour mb)
					StopCoroutines(mb);
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = found;
		}

		/// <summary>Calls the message on the script when its class or a base defines it.</summary>
		internal static void Send(MonoBehaviour m, string message, params object[] args)
		{
			MethodInfo method = FindMethod(m.GetType(), message, args.Length);
			if (method != null)
				Call(m, method, args);
		}

		static void Call(MonoBehaviour m, MethodInfo method, object[] args)
		{
			try
			{
				object result = method.Invoke(m, args);
				if (result is System.Collections.IEnumerator routine)
					m.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		internal static void Report(Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			Errors.Add(e);
		}
	}
}
