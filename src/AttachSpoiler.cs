/*
 * Front and rear spoilers are chosen separately by index; an index outside a set's array hides
 * every spoiler of that set.
 */
using UnityEngine;

public class AttachSpoiler : MonoBehaviour
{
	public GameObject[] frontSpoilers;
	public GameObject[] rearSpoilers;

	public void setFromIndexFrontSpoiler(int index)
	{
		for (int i = 0; i < frontSpoilers.Length; i++)
			frontSpoilers[i].SetActive(i == index);
	}

	public void setFromIndexRearSpoiler(int index)
	{
		for (int i = 0; i < rearSpoilers.Length; i++)
			rearSpoilers[i].SetActive(i == index);
	}
}
