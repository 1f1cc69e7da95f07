/*
 * Drifts the object upward at a random speed while it sways left and right inside a band around
 * its x position. Once y passes _up_zahyo, the object jumps to _down_zahyo and syoki picks a new
 * speed and a new band, centred on the current x.
 */
using UnityEngine;

public class Husen : MonoBehaviour {

    int _up_zahyo = 850;
    int _down_zahyo = -850;
    int _up_speed;
    int _yura_speed;
    int _yura_haba_Small;
    int _yura_haba_Big;
    bool _yura_migi;
    // Use this for initialization
    void Start () {
        syoki();
    }
    /// <summary>
    /// Random.Range with int arguments excludes the max, so speed is 100..199 and the half width is
    /// 20..49. For example, x 100 with width 30 gives a band of 70..130; the (int) casts truncate
    /// x.
    /// </summary>
    void syoki()
    {
        _up_speed = Random.Range(100, 200);
        _yura_speed = 30;
        int yura_haba = Random.Range(20, 50);
        _yura_haba_Big = (int)this.gameObject.transform.localPosition.x + yura_haba;
        _yura_haba_Small = (int)this.gameObject.transform.localPosition.x - yura_haba;
    }
    // Update is called once per frame
    void Update () {
        float thisx;
        // _yura_migi starts false, so the sway starts leftward. The direction flips only after x
        // has stepped past an edge, so x can overshoot the band by one frame's step.
        if (_yura_migi)
        {
            thisx = this.gameObject.transform.localPosition.x + _yura_speed * Time.deltaTime;
            if (thisx > _yura_haba_Big)
            {
                _yura_migi = false;
            }
        }
        else
        {
            thisx = this.gameObject.transform.localPosition.x - _yura_speed * Time.deltaTime;
            if (thisx < _yura_haba_Small)
            {
                _yura_migi = true;
            }
        }
        float thisy = this.gameObject.transform.localPosition.y + _up_speed * Time.deltaTime;
        if(thisy > _up_zahyo)
        {
            thisy = _down_zahyo;
            syoki();
        }
        this.gameObject.transform.localPosition = new Vector2(thisx, thisy);
    }
}
