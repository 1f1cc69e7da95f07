/*
 * Sizes and places a speech bubble and its text area from a character count and a row count, then
 * puts a cursor after the text. Awake caches both RectTransforms and half the size of
 * _hukidashiSakiObj. HukidashiSet, called by TextController for each line, combines them with the
 * serialized margin and font sizes.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Collections.Generic;

public class TextControllerWaku : MonoBehaviour
{

    [SerializeField]
    int _wakuSpae;

    [SerializeField]
    int _fontSize;

    [SerializeField]
    int _fontHight;

    [SerializeField]
    Text  _myText;

    [SerializeField]
    GameObject _hukidashiSakiObj;
    [SerializeField]
    GameObject _hukidashiObj;
    RectTransform _hukidashiRt;
    [SerializeField]
    GameObject _textObj;
    RectTransform _textRt;


    [SerializeField]
    GameObject _cursor;

    /// <summary>
    /// ふきだし半分の大きさ
    /// </summary>
    float _harfWidth;
    /// <summary>
    /// These halves push the bubble out so that its edge sits that far from the origin.
    /// </summary>
    float _harfHeight;

    /// <summary>
    /// イージング
    /// </summary>
    [SerializeField]
    EaseType easeType;
    /// <summary>
    /// Picks the axis and direction of the bubble offset in HukidashiSet; None leaves the bubble at
    /// the origin.
    /// </summary>
    public enum EaseType
    {
        None,
        Top,
        Botom,
        Right,
        Left
    }



    /// <summary>
    /// 文字数デバッグ
    /// </summary>
    static Dictionary<string, int> dc;


    // Use this for initialization
    void Awake()
    {
        RectTransform sakiRt = _hukidashiSakiObj.GetComponent(typeof(RectTransform)) as RectTransform;

        _harfWidth = sakiRt.sizeDelta.x / 2;
        _harfHeight = sakiRt.sizeDelta.y / 2 ;

        _hukidashiRt = _hukidashiObj.GetComponent(typeof(RectTransform)) as RectTransform;
        _textRt = _textObj.GetComponent(typeof(RectTransform)) as RectTransform;

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    /// <summary>
    /// 文字数と　行数から　文字のデータと　ふきだしの大きさ　セット　カーソルの位置セット
    /// </summary>
    /// <param name="gyo"></param>
    /// <param name="retu"></param>
    public void HukidashiSet(int gyo, int retu)
    {
        //ふきだし大きさ
        float Hukidasi_width = _wakuSpae * 2 + _fontSize * gyo;
        // Each size adds _wakuSpae on both sides: _wakuSpae 10, _fontSize 20 and a first argument
        // of 5 give a width of 120; _fontHight 24 and a second argument of 2 give a height of 68.
        float Hukidasi_hight = _wakuSpae * 2 + _fontHight* retu;

        _hukidashiRt.sizeDelta = new Vector2(Hukidasi_width, Hukidasi_hight);

        // テキスト大きさ
        float text_width = _fontSize * gyo;
        float text_hight = _fontHight * retu;

        _textRt.sizeDelta = new Vector2(text_width, text_hight);


        float Hukidasi_X = 0f;
        float Hukidasi_Y = 0f;

        float Text_X = 0f;
            float Text_Y = 0f;

        Text_X = text_width / 2;
        // This is the right edge of the text and the vertical centre of its bottom row; for the
        // 100 by 48 text above, that is (50, -12).
        Text_Y = -( text_hight / 2 ) + _fontHight / 2;



          
        switch (easeType)
               {
                  
                   case EaseType.None:
                       //動かない

                       break;
                   case EaseType.Top:

                    // With height 68 and _harfHeight 20, Top moves the bubble up 54, and the
                    // cursor moves with it.
                    Hukidasi_Y = Hukidasi_hight / 2 + _harfHeight;

                    Text_Y += Hukidasi_Y;

                    break;

                   case EaseType.Botom:

                    Hukidasi_Y = (Hukidasi_hight / 2 + _harfHeight) * -1;

                    Text_Y += Hukidasi_Y;


                    break;

                   case EaseType.Right:

                        

                    // Right shifts toward negative X and Left toward positive X, each by half the
                    // bubble width plus _harfWidth.
                    Hukidasi_X = (Hukidasi_width/2 + _harfWidth) * -1;

                    Text_X += Hukidasi_X;

                    break;

                   case EaseType.Left:

                    Hukidasi_X = Hukidasi_width / 2 + _harfWidth;

                    Text_X += Hukidasi_X;

                    break;

                   default:
                      
                       break;
                       
               }


        _hukidashiRt.transform.localPosition = new Vector2(Hukidasi_X, Hukidasi_Y);

        if (_cursor != null)
        {

            _cursor.transform.localPosition = new Vector2(Text_X, Text_Y);

            
        }

    }
}
