using UnityEngine;
using FenveRia;

public class RotateHp : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Spins 20 degrees per second about Z, following TimeManager's deltaTime.
        transform.Rotate(0, 0, 20 * TimeManager.instance.deltaTime);
	}
}
