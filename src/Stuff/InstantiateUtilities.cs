/*
 * Builds a bare sibling of an object with the same name, parent and local placement, plus a
 * MeshRenderer holding its own copy of the source renderer's material. Later changes to either
 * material leave the other alone.
 */
using UnityEngine;

namespace Stuff
{
	public static class InstantiateUtilities
	{
		/// <summary>
		/// A new object with obj's placement and material only.
		/// </summary>
		public static GameObject CopyObjectAsMeshRenderer(GameObject obj)
		{
			GameObject copy = new GameObject(obj.name);
			copy.transform.parent = obj.transform.parent;
			copy.transform.localPosition = obj.transform.localPosition;
			copy.transform.localRotation = obj.transform.localRotation;
			copy.transform.localScale = obj.transform.localScale;
			copy.AddComponent<MeshRenderer>().material = new Material(obj.GetComponent<Renderer>().material);
			return copy;
		}
	}
}
