using UnityEngine;

namespace FenveRia
{
	/// <summary>
	/// Updates itself whenever its menu id is announced.
	/// </summary>
	public class Hard_Menu_Event_Listener : MonoBehaviour
	{
		public int id;

		protected Hard_Menu_Event_Listener()
		{
			// Listening from construction, as MorePacks does: the listeners hide themselves.
			_Menu_LeveL_EventDispatcher.ShowHandler += Show;
		}

		void OnDestroy()
		{
			_Menu_LeveL_EventDispatcher.ShowHandler -= Show;
		}

		void Show(int _id)
		{
			if (id == _id)
				OnUpdate();
		}

		public virtual void OnUpdate()
		{
		}
	}
}
