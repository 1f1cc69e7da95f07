/*
 * Destroys its own GameObject at start unless Unity's logger is enabled.
 */
using UnityEngine;

public class testDebug : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (!Debug.logger.logEnabled)
        {
            Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
