using UnityEngine;

public class KeepContainerOnLoad : MonoBehaviour {

    /// <summary>
    /// The flag is static, so it outlives scene loads and lets only the first container persist.
    /// </summary>
    static bool objectCreated = false;

	// Use this for initialization
	void Awake () {

        //if first created then tell it not to be destroyed and set a flag to say its been created
        if(!KeepContainerOnLoad.objectCreated)
        {
			KeepContainerOnLoad.objectCreated = true;
            DontDestroyOnLoad(gameObject);

        }
        else//object already exists so destroy it
        {
            DestroyImmediate(gameObject);
        }
       
	}
}
