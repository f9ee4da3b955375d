using UnityEngine;

/// <summary>
/// Shows one tip at a time.
/// </summary>
public class TipsList : MonoBehaviour
{
	public static TipsList instance;

	public GameObject[] tips;
	public int current;

	void Awake()
	{
		instance = this;
	}

	public void next()
	{
		current = (current + 1) % tips.Length;
		for (int i = 0; i < tips.Length; i++)
			tips[i].SetActive(i == current);
	}
}
