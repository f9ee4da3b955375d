/*
 * Keeps a wind particle effect at a fixed height and heading that follows this object's forward
 * progress, and switches the particles between a strong and a faint look. Awake records where the
 * wind sits relative to this object, and Update rebuilds its world position from that each frame.
 */
using UnityEngine;

public class AttachWind : MonoBehaviour {

    public Transform wind;
    Vector3 _windLocalPosition;
    void Awake()
    {
        // Stores the wind's starting offset in this object's local space so Update can map it back
        // into world space as this object moves.
        _windLocalPosition = transform.InverseTransformPoint(wind.position);
    }
	

    public void superWindOn()
    {
        wind.gameObject.GetComponent<ParticleSystem>().emissionRate = 25;
        wind.gameObject.GetComponent<ParticleSystem>().startSpeed = 80;
        wind.gameObject.GetComponent<ParticleSystem>().startColor = new Color(1, 1, 1, 0.75f);
    }
    

    public void superWindOff()
    {
        wind.gameObject.GetComponent<ParticleSystem>().emissionRate = 5;
        wind.gameObject.GetComponent<ParticleSystem>().startSpeed = 50;
        wind.gameObject.GetComponent<ParticleSystem>().startColor = new Color(1, 1, 1, 0.13671875f);
    }
	void Update () 
    {
        // The result always has x 0 and y 2.2; only z follows the mapped point. Example: mapped z
        // 100 and own y 1 give wind z 100 + 20 - 1 = 119.
        wind.position = (transform.TransformPoint(_windLocalPosition).z + 20 - transform.position.y) * Vector3.forward + Vector3.up * 2.2f;
        wind.rotation = Quaternion.Euler(0, -180, 0);
	}
}
