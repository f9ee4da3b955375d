using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class CarCenterOfMass : MonoBehaviour {
    
    public Transform[] points;
    public float centerOffset;

	// Use this for initialization
	void Start ()
    {
		Vector3 centerOfMass = Vector3.zero;
		foreach(Transform point in points)
		{
			// The mean of the point positions, taken once in world space; an empty points array
			// leaves this at zero.
			centerOfMass += point.position / points.Length;
		}

		// Shifted along forward by centerOffset, then stored in local space as
		// Rigidbody.centerOfMass requires.
		GetComponent<Rigidbody>().centerOfMass = transform.InverseTransformPoint(centerOfMass + transform.forward * centerOffset);
	}
	
	// Update is called once per frame
	void Update ()	{}
}
