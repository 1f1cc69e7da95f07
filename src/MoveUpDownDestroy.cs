/*
 * Moves the object down by _idousakiY from its start at _speed per second, then stops. It sends
 * ObjMoveEnd to _call_Obj when one is set, and destroys itself when _destroy is on.
 */
using UnityEngine;

public class MoveUpDownDestroy : MonoBehaviour {

    [SerializeField] float _speed;
    [SerializeField] float _idousakiY;
    [SerializeField] GameObject _call_Obj;
    [SerializeField] bool _destroy;
    Vector3 _target;
    // Use this for initialization
    void Start () {
        _target = transform.localPosition - new Vector3(0, _idousakiY, 0);
    }

    // Update is called once per frame
    void Update () {
        // Setting _target to Vector3.zero on arrival stops further movement, so the message is
        // sent once. A target at the origin never moves at all.
        if (_target != Vector3.zero)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, _target, _speed * Time.deltaTime);
            var dis = Vector3.Distance(transform.localPosition, _target);
            if (0.01 > dis)
            {
                _target = Vector3.zero;
                if (_call_Obj != null)
                {
                    _call_Obj.SendMessage("ObjMoveEnd", SendMessageOptions.DontRequireReceiver);
                }
                if (_destroy)
                {
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
