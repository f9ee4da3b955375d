/*
 * Component whose Start and Update bodies are empty, so it adds no runtime behaviour of its own.
 */
using UnityEngine;

public class MoveWithPlayerConstant : MonoBehaviour {

    void Start()
    {
    }
    

    void Update()
    {
    }


}
