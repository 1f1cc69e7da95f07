/*
 * Pulses the object's uniform scale up past _bigScalse and back down to its starting size by
 * multiplying the scale each frame. PyoStart arms a pulse. With _loop set, Start arms it at once
 * and the pulse repeats until _cntMax cycles finish. Without _loop, one cycle runs.
 */
using UnityEngine;
public class MoveBigSmall : MonoBehaviour {

    [SerializeField] bool _loop;
    [SerializeField] int _cntMax;
    [SerializeField] float _bigScalse = 1.5f;
    [SerializeField] float _speed = 0.05f;
    int _cnt;
    float _big_speed;
    float _small_speed;
    float _thisScalse;
    bool _moveScalse;
    bool _moveBig;
    float _sca_moto;
    private void Awake()
    {
        _sca_moto = this.gameObject.transform.localScale.x;
        // With _speed 0.05, each frame grows the scale by 1.05 or shrinks it by 0.95, so the pulse
        // length depends on the frame rate.
        _big_speed = 1 + _speed;
        _small_speed = 1 - _speed;
    }
    // Use this for initialization
    void Start () {
        _thisScalse = this.transform.localScale.x;
        if (_loop)
        {
            PyoStart();
        }
    }
	
	// Update is called once per frame
	void Update () {
        move();

    }
    void move()
    {
        if (_moveScalse)
        {
            if (_moveBig)
            {
                _thisScalse *= _big_speed;
                // Both checks read the scale written on the previous frame, so the scale can pass
                // a limit by one step before the direction changes.
                if(this.transform.localScale.x > _bigScalse)
                {
                    _moveBig = false;
                }
            }
            else
            {
                _thisScalse *= _small_speed;
                if (this.transform.localScale.x < _sca_moto)
                {
                    if (_loop)
                    {
                        _moveBig = true;
                    }
                    else {
                        _moveScalse = false;
                    }

                    // Snapping to _sca_moto removes the undershoot. Each return counts as one
                    // cycle, and reaching _cntMax stops even a looping pulse; for example, _cntMax
                    // 3 stops after the third return, and 0 stops after the first.
                    _thisScalse = _sca_moto;
                    _cnt++;
                    
                    if(_cnt != 0)
                    {
                        if (_cnt >= _cntMax)
                        {
                            _moveBig = false;
                            _moveScalse = false;
                        }
                    }
                }
            }
            this.transform.localScale = new Vector3(_thisScalse, _thisScalse, 1);
        }
    }
    public void PyoStart()
    {
        _moveBig = true;
        _moveScalse = true;
    }
}
