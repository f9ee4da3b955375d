using UnityEngine;

/// <summary>
/// Shows one of its entries at a time.
/// </summary>
public class StoreList : MonoBehaviour
{
	public GameObject[] entries;

	int current;

	void Start()
	{
		Show();
	}

	public void Previous()
	{
		current = (current + entries.Length - 1) % entries.Length;
		Show();
	}

	public void Next()
	{
		current = (current + 1) % entries.Length;
		Show();
	}

	void Show()
	{
		for (int i = 0; i < entries.Length; i++)
			entries[i].SetActive(i == current);
	}
}
