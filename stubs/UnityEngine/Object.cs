// Stand-in for the Unity engine: the base of every engine object, with its lifetime calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal bool destroyed;

		internal virtual bool alive { get { return !destroyed; } }

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || !o.alive;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			// Gives only the name, where Unity adds the object's type in parentheses after it.
			return name;
		}

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				World.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj))
				World.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Find(type))
				return o;
			return null;
		}

		/// <summary>Active objects only; the array's element type is the type asked for.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>(Find(type));
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				array.SetValue(found[i], i);
			return (Object[])array;
		}

		static IEnumerable<Object> Find(Type type)
		{
			foreach (GameObject go in World.objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					yield return go;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						yield return c;
			}
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		/// <summary>
		/// Copies a GameObject with its children and components. Public fields of scripts are
		/// copied, and references into the copied hierarchy point at the copies.
		/// </summary>
		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneObjects(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c)
					CopyFields(c, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation.Value;
			}
			World.Activate(copy);
			return map[original];
		}

		static GameObject CloneObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.inScene = true;
			World.objects.Add(copy);
			copy.activeSelf = source.activeSelf;
			copy.layer = source.layer;
			copy.tag = source.tag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.SetParentLocal(parent);
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component cc = copy.Attach(c.GetType());
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray())
				CloneObjects(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			if (source is Transform)
				return;
			if (source is Behaviour b)
				((Behaviour)copy).enabledSelf = b.enabledSelf;
			copy.CopyFrom(source);
			for (Type t = source.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				// Only public fields are copied, so a private field marked SerializeField, which
				// Unity copies, keeps the value the copy was created with.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					object value = f.GetValue(source);
					if (Copyable(f.FieldType))
						f.SetValue(copy, Remap(value, map));
				}
			}
		}

		static bool Copyable(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return Copyable(t.GetElementType());
			// A public field of any other class type, even one marked Serializable, is not copied
			// and keeps the copy's initial value, while Unity copies a Serializable class by
			// value.
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0]);
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					result.SetValue(Remap(array.GetValue(i), map), i);
				return result;
			}
			if (value is IList list && !(value is string))
			{
				IList result = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					result.Add(Remap(item, map));
				return result;
			}
			return value;
		}
	}
}
