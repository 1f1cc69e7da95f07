/*
 * Loads a prefab from Resources, spawns it and parents it at the origin of the active object named
 * Camera; without that object, Find returns null.
 */
using UnityEngine;

public class test8 : MonoBehaviour {

	// Use this for initialization
	void Start () {

        GameObject pre = (GameObject)Resources.Load("fbx/char/8sikao/8sikao");

        GameObject obj = Instantiate(pre, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        GameObject camera = GameObject.Find("Camera");

        obj.transform.parent = camera.transform;
        obj.transform.localPosition = new Vector3(0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
