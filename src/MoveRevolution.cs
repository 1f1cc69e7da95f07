using UnityEngine;

public class MoveRevolution : MonoBehaviour {
    [SerializeField] int _rotationX;
    [SerializeField] int _rotationY;
    [SerializeField] int _rotationZ;

    
    // Use this for initialization
     void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(new Vector3(_rotationX, _rotationY,_rotationZ) * Time.deltaTime);
    }
}
