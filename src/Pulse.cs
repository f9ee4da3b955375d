using UnityEngine;

public class Pulse : MonoBehaviour {

	TextMesh text;
	float time;


	// Use this for initialization
	void Start () {
		text = GetComponent<TextMesh>();
	}

	void OnEnable()
	{
		// At time 0, sin is 0, so each enable starts the cycle at half alpha.
		time = 0;
	}

	// Update is called once per frame
	void Update () {

		time +=Time.deltaTime;
		// The alpha pulse has a period of about one second, from 2 * 3.14 * time.
		text.color = Color.Lerp(Color.white, new Color(1, 1, 1, 0), (1 + Mathf.Sin(2 * time * 3.14f)) / 2);
	}
}
