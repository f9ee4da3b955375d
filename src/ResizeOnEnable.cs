/*
 * Plays a short entry animation each time the object is enabled: Start snaps the transform to a
 * shrunk, zero-scale or rotated pose, and Update eases it back to the scale and rotation cached in
 * Awake. When a MakeButtonMesh on the same object is not yet initiated, the reset is put off and
 * retried every frame until it is.
 */
using UnityEngine;
using FenveRia;

public enum OnEnableChangeType
{
    RESIZE,
    STRONG_POP_UP,
    ROTATE
}

public class ResizeOnEnable : MonoBehaviour {

    Vector3 scale;
    Quaternion rotation;

    MakeButtonMesh makeButtonMesh;
    bool waitForInitDependencies;

    public OnEnableChangeType type;   
    public float time;

    public float rescale = 0.95f;

    public float timeDelay = 0.5f;

    // Use this for initialization
    void Awake()
    {
        // Cached once, before any animation runs, so every replay returns to the authored pose
        // rather than to a partly animated one.
        scale = transform.localScale;
        rotation = this.transform.localRotation;
        makeButtonMesh = this.GetComponent<MakeButtonMesh>();
    }

    void OnEnable()
    {
        Start();
    }

    void Start() {

        if (makeButtonMesh)
        {
            if (!makeButtonMesh.initiated)
            {
                waitForInitDependencies = true;
                return;
            }
        }
        waitForInitDependencies = false;
        
        time = 0;

        switch (type)
        {
            case OnEnableChangeType.RESIZE:
                transform.localScale = scale * rescale;
                break;

            case OnEnableChangeType.STRONG_POP_UP:
                // With timeDelay 0.5 and rate 2.5, time climbs from -0.5 to 0 in 0.2 seconds; Lerp
                // clamps a negative t to 0, so the object stays at zero scale until then and
                // reaches full scale about 0.4 seconds later.
                time = -timeDelay;
                transform.localScale = 0*scale;
                break;

            case OnEnableChangeType.ROTATE:
                time = -timeDelay;
                transform.localRotation = rotation;
                transform.Rotate(new Vector3(0, 0, 90));
                break;
        }
    }
	
	// Update is called once per frame
	void Update () {

        if (waitForInitDependencies)
        {
            Start();
            return;
        }

        switch (type)
        {
            case OnEnableChangeType.RESIZE:
               transform.localScale = Vector3.Lerp(transform.localScale, scale, time += (2.5f * TimeManager.instance.deltaTime));
               break;

            case OnEnableChangeType.STRONG_POP_UP:
                transform.localScale = Vector3.Lerp(transform.localScale, scale, time += (2.5f * TimeManager.instance.deltaTime));
                break;

            case OnEnableChangeType.ROTATE:

                transform.localRotation = Quaternion.Lerp(transform.localRotation, rotation, time += (2f * TimeManager.instance.deltaTime));
                break;       
        }

	}
}
