/*
 * Slides the object _haba units along local x at _speed per second, then snaps it back to the
 * start and repeats. The crossing is always in one direction.
 */
using UnityEngine;

public class MoveYokogiru : MonoBehaviour {

    public float _speed;
    public float _haba;

    private Vector3 _transformEnd;
    private Vector3 _transformStart;
    private Vector3 _target;
    // Use this for initialization
    void Start()
    {
        _transformEnd = this.transform.localPosition + new Vector3(_haba, 0, 0);
        _transformStart = transform.localPosition;
        _target = _transformEnd;
    }
	
	// Update is called once per frame
	void Update () {
        // Vector3.zero means idle, so an end point at the origin leaves the object still. Arriving
        // within 0.01 restarts the slide from _transformStart.
        if (_target != Vector3.zero)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, _target, _speed * Time.deltaTime);
            var dis = Vector3.Distance(this.transform.localPosition, _target);
            if (0.01 > dis)
            {
                transform.localPosition = _transformStart;
                _target = _transformEnd;
            }
        }
    }
}
