/*
 * Makes this object shake every frame. It tilts by a random angle between -1 and 1 degree about x
 * and scales by a factor between 0.9 and 1.1 of the scale captured in Start.
 */
using UnityEngine;

public class NitroShacking : MonoBehaviour {

    Vector3 scale;

	void Start () 
    {
        scale = transform.localScale;
	}	
	void Update () 
    {
        transform.localRotation = Quaternion.Euler(new Vector3(2 * (Random.value - 0.5f), 0, 0));
        transform.localScale = (1 + Mathf.Sin(Time.time * 60) / 10 ) * scale;
	}
}
