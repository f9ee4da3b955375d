using UnityEngine;

public class RandomCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
        

        // The int overload excludes the maximum, so this logs 0 to 39.
        Debug.Log(Random.Range(0, 40));


	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
