/*
 * Bobs the object vertically between points half of _haba below and above its start, at _speed per
 * second. Move_End then sends it back to the start. On arrival it messages the given object and,
 * depending on nam, stays, deactivates or destroys itself. Vector3.zero in _target marks the idle
 * state.
 */
using UnityEngine;

public class MoveUpDown : MonoBehaviour {

    [SerializeField] float _speed;
    [SerializeField] float _haba;
    Vector3 _transformUp;
    Vector3 _transformDown;
    Vector3 _target;
    bool _move;
    Vector3 _transformMoto;
    bool _end;
    GameObject _call_Obj;
    int _endChk;
    // Use this for initialization
    void Start () {
        _transformMoto = this.gameObject.transform.localPosition;
        // For example, _haba 2 at local y 5 gives ends at 4 and 6, and 4 is visited first.
        float haba =_haba/ 2;
        _transformUp = transform.localPosition - new Vector3(0, haba, 0);
        _transformDown = transform.localPosition + new Vector3(0, haba, 0);
        _target = _transformUp;

    }
	
	// Update is called once per frame
	void Update () {
        // Checking _end as well keeps the return running even when the start position is the
        // origin.
        if (_target != Vector3.zero || _end)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, _target, _speed * Time.deltaTime);
            var dis = Vector3.Distance(transform.localPosition, _target);
            if (0.01 > dis)
            {
                // This branch is reached only after Move_End, which supplies the object that gets
                // the MoveUpDown_End message.
                if (_end)
                {
                    _end = false;
                    _target = Vector3.zero;
                    _call_Obj.SendMessage("MoveUpDown_End", SendMessageOptions.DontRequireReceiver);
                    // nam 1 deactivates this object and 2 destroys it. A value of 0, or any other
                    // value, leaves it active and idle.
                    switch (_endChk)
                    {
                        case 0:
                             break;

                        case 1:
                            this.gameObject.SetActive(false);
                            break;

                        case 2:
                            Destroy(this.gameObject);
                            break;
                    }
                    
                }
                else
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
    /// <summary>
    /// A speed of 0 keeps the current _speed. Any other value replaces it for the return and for
    /// any later movement.
    /// </summary>
    public void Move_End(GameObject obj, int nam,float speed = 0)
    {
        _call_Obj = obj;
        _endChk = nam;
        if (speed != 0)
        {
            _speed = speed;
        }
        _target = _transformMoto;
        _end = true;
    }

}
