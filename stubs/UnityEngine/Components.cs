// Stand-in for the Unity engine: the built-in components the scripts use. Nothing is drawn,
// played or collided: they keep their state for the scripts to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// The size is ignored; Unity creates a texture of that width and height.
		/// </summary>
		public Texture2D(int width, int height)
		{
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public int renderQueue = 2000;
		public Texture mainTexture;

		public Material()
		{
		}

		public Material(Material source)
		{
			properties = new Dictionary<string, object>(source.properties);
			renderQueue = source.renderQueue;
			mainTexture = source.mainTexture;
			name = source.name;
		}

		public void SetColor(string name, Color value) { properties[name] = value; }
		public Color GetColor(string name) { return properties.TryGetValue(name, out object v) ? (Color)v : default(Color); }
		public void SetVector(string name, Vector4 value) { properties[name] = value; }
	}

	public class Renderer : Component
	{
		Material _material;

		/// <summary>This renderer's own material.</summary>
		public Material material
		{
			get { return _material ?? (_material = new Material()); }
			set { _material = value; }
		}

		internal override void CopyFrom(Component source)
		{
			Material m = ((Renderer)source)._material;
			_material = m == null ? null : new Material(m);
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;

		internal override void CopyFrom(Component source)
		{
			text = ((TextMesh)source).text;
			color = ((TextMesh)source).color;
		}
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10;
		public float startSpeed = 5;
		public Color startColor = Color.white;

		internal override void CopyFrom(Component source)
		{
			ParticleSystem p = (ParticleSystem)source;
			emissionRate = p.emissionRate;
			startSpeed = p.startSpeed;
			startColor = p.startColor;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		internal override void CopyFrom(Component source)
		{
			mute = ((AudioSource)source).mute;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		internal override void CopyFrom(Component source)
		{
			fieldOfView = ((Camera)source).fieldOfView;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		internal override void CopyFrom(Component source)
		{
			enabled = ((Collider)source).enabled;
		}
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>What OnCollisionEnter receives; the host builds it.</summary>
	public class Collision
	{
		public GameObject gameObject { get; private set; }

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public static class LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

		/// <summary>One stable number per name.</summary>
		public static int NameToLayer(string layerName)
		{
			// Any name gets a number, with new names counting up from 8; Unity returns -1 for a
			// name with no layer.
			if (!layers.TryGetValue(layerName, out int layer))
				layers[layerName] = layer = 8 + layers.Count;
			return layer;
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			// Only logs, whereas Unity's Handheld.Vibrate vibrates the device.
			Debug.Log("Handheld.Vibrate");
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// Only stores the type; in Unity, adding the script also adds the required component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}
