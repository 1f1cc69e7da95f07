/*
 * Moves the object back and forth in world space between its start and a point _haba units to its
 * left, at _speed per second. It heads to the left point first.
 */
using UnityEngine;

public class MoveRightLeft : MonoBehaviour {

    public float _speed;
    public float _haba;

    private Vector3 _transformUp;
    private Vector3 _transformDown;
    private Vector3 _target;
    private bool _move;

    // Use this for initialization
    void Start () {
        _transformUp = transform.position - new Vector3(_haba, 0, 0);
        _transformDown = transform.position;
        _target = _transformUp;
    }
	
	// Update is called once per frame
	void Update () {
        // A _haba of 0 makes both ends equal, so the object never moves. Otherwise, coming within
        // 0.01 of the target flips _move and swaps the target.
        if (_transformUp != _transformDown)
        {
            transform.position = Vector3.MoveTowards(transform.position, _target, _speed * Time.deltaTime);
            var dis = Vector3.Distance(this.transform.position, _target);
            if (0.01 > dis)
            {
                _move = !_move;
                if (_move)
                {
                    _target = _transformDown;
                }
                else
                {
                    _target = _transformUp;
                }
            }
        }
    }
}
