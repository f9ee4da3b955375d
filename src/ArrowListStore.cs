/*
 * Store-list arrow button: each touch moves the list by step entries, backward with Previous when
 * up is set and forward with Next otherwise.
 */
using UnityEngine;

public class ArrowListStore : MenuButton
{
	public StoreList storeList;

	public bool up = true;

	public int step = 1;

	private void Start()
	{
	}

	public override void OnTouch()
	{
		for (int i = 0; i < this.step; i++)
		{
			if (this.up)
			{
				this.storeList.Previous();
			}
			else
			{
				this.storeList.Next();
			}
		}
	}
}
