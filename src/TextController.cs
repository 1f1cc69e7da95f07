/*
 * Plays dialogue lines one at a time with a typewriter effect. Syoki_Set stores the lines, the
 * per-row character limit and the object to notify. SetNextLine starts a line and sizes the bubble
 * through TextControllerWaku. Update reveals characters as time passes, and Btn_Put either
 * finishes the line at once or advances. The caller gets Serifu_Start for each line,
 * Serifu_Line_End once the last line is fully shown, and Serifu_End on the press after that.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Canvasにセットするジェネレータ
/// </summary>
public class TextController : MonoBehaviour {

    /// <summary>テキストUI</summary>
    [SerializeField]
    UnityEngine.UI.Text uiText;
    [SerializeField]
    GameObject _nextImage;

    [SerializeField]
    TextControllerWaku _textControllerWaku;

    [SerializeField]
    iTweenScale_One _iTweenScale_One;

    [SerializeField]
    Animator _ousamaKuti;

    /// <summary>表示文字列</summary>
    string[] scenarios;

    /// <summary>
    /// Set by SetNextLine and cleared only after the last line is fully shown, so Update keeps
    /// running between lines.
    /// </summary>
    bool _move;

    /// <summary>表示に必要な時間</summary>
    float timeUntilDisplay;

    /// <summary>タイプライタ表示開始した時間</summary>
    float timeElapsed = 1f;

    /// <summary>何行目を表示中か</summary>
    int currentLine;

    int _moji_cnt;
    int _moji_retu;

    GameObject _call_Obj;

    [SerializeField]
    [Range(0.001f, 0.3f)]
    float intervalForCharacterDisplay = 0.05f;

    string currentText = string.Empty;

    /// <summary>前回表示時の文字数</summary>
    int lastUpdateCharacter = -1;

    bool _btn_move;

    // Use this for initialization
    void Awake()
    {
    }

    /// <summary>
    /// 全ての文字が表示完了したか
    /// </summary>
    public bool IsCompleteDisplayText
    {
        // timeElapsed starts at 1 and timeUntilDisplay at 0, so before any line starts this turns
        // true once the game clock reaches one second.
        get { return Time.time >= timeElapsed + timeUntilDisplay; }
    }

    // Use this for initialization
    void Start () {
      
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (_move) {

            // 経過時間から表示文字数を割り出して
            int displayCharacterCount = (int)(Mathf.Clamp01((Time.time - timeElapsed) / timeUntilDisplay) * currentText.Length);

            // 表示文字数が前回の表示文字数と違う場合は文字列を割り当てる
            if (displayCharacterCount != lastUpdateCharacter) {
                uiText.text = currentText.Substring(0, displayCharacterCount);
                lastUpdateCharacter = displayCharacterCount;

                // At the end of a line this sets Ugoki on _ousamaKuti to 0 and shows _nextImage.
                if (IsCompleteDisplayText)
                {
                    if (_nextImage != null)
                    {
                        _nextImage.SetActive(true);
                    }

                    _ousamaKuti.SetInteger("Ugoki", 0);

                    //セリフ表示終了
                    if (currentLine == scenarios.Length)
                    {
                        _move = false;
                        _call_Obj.SendMessage("Serifu_Line_End", SendMessageOptions.DontRequireReceiver);
                    }

                   
                }

            }



        }
      
    }

    /// <summary>
    /// テキスト送りを開始する処理
    /// </summary>
    /// <param name="moji">表示するテキスト配列、配列1つで1行と判断する</param>
    public void Syoki_Set(string[] moji, int moji_cnt, GameObject obj)
    {
        _moji_cnt = moji_cnt;

        _call_Obj = obj;

        _btn_move = true;

        timeUntilDisplay = 0;
        timeElapsed =1;
        currentLine = 0;
        lastUpdateCharacter = -1;
        uiText.text = string.Empty;
        scenarios = moji;

        if (_nextImage != null)
        {
            _nextImage.SetActive(false);
        }


      
    }

    /// <summary>
    /// 動く方
    /// </summary>
    public void SetNextLine()
    {

        if (scenarios.Length > currentLine)
        {

            _move = true;

            if (_nextImage != null)
            {
                _nextImage.SetActive(false);
            }

            _ousamaKuti.SetInteger("Ugoki", 1);

           
            _call_Obj.SendMessage("Serifu_Start", SendMessageOptions.DontRequireReceiver);

            _iTweenScale_One.Move_Start(this.gameObject);

            currentText = scenarios[currentLine];

            // Counts rows: a newline starts a new row, and the counter wraps after passing
            // _moji_cnt. With _moji_cnt 5 and eight characters without newlines, the sixth
            // character resets the counter, giving 2 rows.
            _moji_retu = 1;
            int a = 0;

            //文字カウント
            for (int k = 0; k < currentText.Length; k++)
            {
                a++;
                if (currentText[k].ToString() == "\n")
                {
                    _moji_retu++;
                    a = 0;
                }
                else if (a > _moji_cnt)
                {
                    a = 0;
                    _moji_retu++;
                }
            }

            int moji_cnt = _moji_cnt;
            if (_moji_retu == 1)
            {
                // A one-row line narrows the bubble to its own length; later lines keep _moji_cnt.
                moji_cnt = currentText.Length;
            }


            _textControllerWaku.HukidashiSet(moji_cnt, _moji_retu);

            // Newlines count too: 20 characters at the default 0.05 s take 1 s.
            timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;

            timeElapsed = Time.time;
            currentLine++;

            // Resetting to -1 makes Update write the text on the next frame even when zero
            // characters show.
            lastUpdateCharacter = -1;
         
        }

    }

    /// <summary>
    /// Uiのボタンにキモチ
    /// 
    /// 
    /// </summary>
    public void Btn_Put()
    {
        if (_btn_move)
        {

            if (IsCompleteDisplayText)
            {
                if (currentLine < scenarios.Length)
                {
                    SetNextLine();
                    return;
                }

                //セリフ表示終了
                if (currentLine == scenarios.Length)
                {
                    _btn_move = false;
                    _call_Obj.SendMessage("Serifu_End", SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                // With zero duration, once any time has passed the ratio becomes infinity, Clamp01
                // turns it into 1, and the next Update shows the full line.
                timeUntilDisplay = 0;
                if (_nextImage != null)
                {
                    _nextImage.SetActive(true);
                }
            }
        }


    }
}
