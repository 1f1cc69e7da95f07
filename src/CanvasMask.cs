/*
 * Keeps this object alive across scene loads once Start has run.
 */
using UnityEngine;

public class CanvasMask : MonoBehaviour {

    // Use this for initialization
    void Start ()
		{

				
				DontDestroyOnLoad(this);
		}
    
	// Update is called once per frame
	void Update ()
	{
		
	}
}
