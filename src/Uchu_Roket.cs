/*
 * Moves the object along local y. From Start it rises at 350 per second, slowing by 1% each frame,
 * until it is clamped at -239 and stops. Roket_Up_Start plays a sound and sends it toward negative
 * y, speeding up by 10% each frame.
 */
using UnityEngine;

public class Uchu_Roket : MonoBehaviour {

    bool _move;
    float _speed;
    // Use this for initialization
    void Start () {
        _move = true;
        _speed = 350;
    }

    // Update is called once per frame
    void Update () {
        roket_up_down();
    }
    public void Roket_Up_Start()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE3");
        _move = true;
        _speed = -5;
    }
    void roket_up_down()
    {
        if (_move)
        {
            float thisy = this.gameObject.transform.localPosition.y + _speed * Time.deltaTime;
            // A positive speed is the rise, which ends at -239. A negative speed has no stop point
            // and grows each frame: -5, -5.5, -6.05 and so on.
            if (_speed > 0)
            {
                if (thisy > -239)
                {
                    thisy = -239;
                    _move = false;
                }
                else
                {
                    _speed *= 0.99f;
                }
                
            }
            else
            {
                _speed *= 1.1f;
            }
            this.gameObject.transform.localPosition = new Vector2(this.gameObject.transform.localPosition.x, thisy);
        }
    }
}
