/*
 * Shows only the rim at index; an out-of-range index hides all.
 */
using UnityEngine;

public class AttachWheels : MonoBehaviour
{
	public GameObject[] rims;

	public void setFromIndex(int index)
	{
		for (int i = 0; i < rims.Length; i++)
			rims[i].SetActive(i == index);
	}
}
