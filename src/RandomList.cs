/*
 * Keeps one randomly chosen child of this object: on Start it moves that child to the parent's
 * local origin and deactivates every other active child.
 */
using UnityEngine;

public class RandomList : MonoBehaviour {
	
    void Awake()
    {
      
    }

	// Use this for initialization
	void Start () {

        int amount = transform.childCount;
        // Integer Random.Range excludes the maximum, so the index lies in 0..amount-1; with no
        // children it returns 0 and the loop does nothing.
        int randomValue = Random.Range(0, amount);

        for (int i = 0; i < amount; i++)
        {
            if (i == randomValue)
            {
                transform.GetChild(i).localPosition = Vector3.zero;
            }
            else
            {
                if (transform.GetChild(i).gameObject.activeSelf)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
