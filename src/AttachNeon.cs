/*
 * Shows only the neon at index; an out-of-range index hides all.
 */
using UnityEngine;

public class AttachNeon : MonoBehaviour
{
	public GameObject[] neons;

	public void setFromIndex(int index)
	{
		for (int i = 0; i < neons.Length; i++)
			neons[i].SetActive(i == index);
	}
}
