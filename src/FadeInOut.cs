/*
 * Fades a UI Image's alpha in or out over _fadetime seconds, tinted with the RGB of _myColor.
 * Start sets up the color and either starts at once or hides the image until Start_Set is called.
 * Each frame Update runs move_change while _move is set. end_set then stops the fade, hides the
 * image after a fade-out and sends FadeInOut_End to _masageObj.
 */
using UnityEngine;
using UnityEngine.UI;


public class FadeInOut : MonoBehaviour
{
    [SerializeField]
    GameObject _imageObj;
    [SerializeField]
    enumType _type;
    [SerializeField]
    float _fadetime;
     
    Image _image;

    bool _in;
    float _time;

    bool _move;
    Color _color;

    [SerializeField]
    bool _autoStart;
    [SerializeField]
    GameObject _masageObj;


    [SerializeField]
    Color _myColor;
    
    
    // Use this for initialization
    void Start()
    {
        _imageObj.SetActive(true);

        _image = _imageObj.GetComponent<Image>();

        _color = _image.color;

        _color.b = _myColor.b;
        _color.g = _myColor.g;
        _color.r = _myColor.r;

        // Out counts _time down from _fadetime and In counts it up from zero; any other value
        // keeps the image's own alpha.
        switch (_type)
        {
            case enumType.Out:

                _color.a = 1f;

                _time = _fadetime;

                break;

            case enumType.In:

                _color.a = 0f;

                _time = 0;

                break;
            default:

                break;
        }

        _image.color = _color;


        if (_autoStart)
        {
            _move = true;
        }
        else
        {
            _imageObj.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

        if (_move)
        {
            move_change();
        }

    }

    void move_change()
    {
        float a;

        // Alpha is _time / _fadetime: with _fadetime 2, after 0.5 s Out gives 0.75 and any other
        // type gives 0.25; past the end it is clamped and end_set runs.
        if (_type==enumType.Out)
        {
            _time -= Time.deltaTime;

            a = _time / _fadetime;

            if (a < 0f)
            {
                a = 0f;
                
                end_set();
            }


        }
        else
        {
            _time += Time.deltaTime;

            a = _time / _fadetime;


            if (a > 1f)
            {
                a = 1f;

                end_set();
            }


        }

        _color.a = a;
         _image.color = _color;
    }

    void end_set()
    {
        _move = false;
        if (_type == enumType.Out)
        {
            _imageObj.SetActive(false);
        }

        if (_masageObj!=null)
        {
            _masageObj.SendMessage("FadeInOut_End", SendMessageOptions.DontRequireReceiver);
        }

    }

    /// <summary>
    /// Only Start sets _time, so this resumes from the value the last run left there.
    /// </summary>
    public void Start_Set()
    {
        _move = true;
        _imageObj.SetActive(true);
    }
}
