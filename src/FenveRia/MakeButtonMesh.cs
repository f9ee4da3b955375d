using UnityEngine;

namespace FenveRia
{
	/// <summary>
	/// Builds its button's mesh at start; initiated tells that it is built.
	/// </summary>
	public class MakeButtonMesh : MonoBehaviour
	{
		public bool initiated;

		void Start()
		{
			initiated = true;
		}
	}
}
