/*
 * Shows only the paint at index; an out-of-range index hides all.
 */
using UnityEngine;

public class CarPaintChange : MonoBehaviour
{
	public GameObject[] paints;

	public void setFromIndex(int index)
	{
		for (int i = 0; i < paints.Length; i++)
			paints[i].SetActive(i == index);
	}
}
