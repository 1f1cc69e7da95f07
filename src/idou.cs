/*
 * Moves the object along its local negative Z at one unit per second.
 */
using UnityEngine;

public class idou : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
        transform.Translate(Vector3.back * Time.deltaTime);

    }
}
