/*
 * Sets the object's scale to _start_Scalse, then lets iTween scale it to _end_Scalse at _speed.
 * When iTween finishes, it calls complete, which sends MoveUpDown_End to the object passed to
 * Move_Start.
 */
using UnityEngine;

public class iTweenScale_One : MonoBehaviour{

    [SerializeField] float _speed = 10;
    [SerializeField] float _start_Scalse;
    [SerializeField] float _end_Scalse;
    float _scaleMoto;
    GameObject _call_Obj;

    private void Awake()
    {
        _scaleMoto = this.transform.localScale.x;
    }
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Move_Start(GameObject obj)
    {
        _call_Obj = obj;

        this.transform.localScale = new Vector3(_start_Scalse,_start_Scalse, 1); 
        // z stays at 1. oncompletetarget names this object, so iTween looks for the complete
        // method here.
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", _end_Scalse, "y", _end_Scalse, "speed", _speed, "oncomplete", "complete", "oncompletetarget", this.gameObject));
    }
    void complete()
    {
        _call_Obj.SendMessage("MoveUpDown_End", SendMessageOptions.DontRequireReceiver);
    }
}
