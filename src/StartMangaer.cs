/*
 * Plays the king's briefing before a stage, then starts play. Awake picks the next planet name and
 * hides the timer and target panels. Start grows the king in over a second, and that iTween
 * completion shows the speech bubble and hands four lines to TextController. Serifu_Start is the
 * per-line hook that reveals the timer, then the target, then changes the character animation.
 * Serifu_End or the skip button ends the briefing through game_start, and ousamaOut then
 * deactivates the intro object.
 */
using UnityEngine;
using UnityEngine.UI;
public class StartMangaer : MonoBehaviour
{

    [SerializeField] private GameObject _timeObj;
    [SerializeField] private GameObject _mokuhyoObj;

    [SerializeField] private GameObject _hukidashiObj;
    [SerializeField] private GameObject _osamaObj;
    [SerializeField] private GameObject _ousamaToHukidashi;

    [SerializeField] private GameObject _btn_Tap;
    [SerializeField] private GameObject _btn_Skip;

    [SerializeField] private GameObject _startMangaer;

    [SerializeField] private TextController _textController;
    [SerializeField] private GameMangaer _gameMangaer;
    [SerializeField] private MoveRevolution _moveRevolution;
    [SerializeField] private katamariChar _charAnimation;
	[SerializeField] private KatamariManager _katamariManager;

    private int _cnt;
    private int _selectStg;
    private string _stag_name;
    private int _moji_cnt = 11;
    private bool _skip_chk = false;

    void Awake()
    {
        _selectStg = 1;
        // The planet named is the one after the current Katamari_Date[3] level, so
        // Mokuhyou_Wakusei needs an entry at that level + 1.
        int next = DateManager.Katamari_Date[3]+1;
        _stag_name = Item_Date.Mokuhyou_Wakusei[next];

        _timeObj.SetActive(false);
        _mokuhyoObj.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE54");
        _osamaObj.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        _hukidashiObj.SetActive(false);
        ousama_In();
        GameMangaer.All_move = false;
       
    }

    private void ousama_In()
    {
        iTween.ScaleTo(_osamaObj, iTween.Hash("x", (0.4f), "y", (0.4f), "time",
         1f, "easetype", "linear", "oncomplete", "ousamaIn", "oncompletetarget", gameObject));
    }

    private void ousamaIn()
    {
        _hukidashiObj.SetActive(true);
        serifu_start();
    }

    private void serifu_start()
    {
        _cnt = 0;
        string[] words = new string[4];

        // Once Katamari_Date[3] reaches Stg_Max, the first line no longer names a planet.
        if (DateManager.Katamari_Date[3] < DateManager.Stg_Max)
        {
            words[0] = "今日ハ「" + _stag_name + "」ヲ作ッテモラオウト思ウ。";
        }
        else
        {
            words[0] = "自分ノベストヲ超エテコソ立派ナ王族ダト思ウヨネ。";
        }
        words[1] = "コノクライノ時間デ";
        words[2] = "コノクライノ大キサハホシイヨネ。";
        words[3] = Item_Date.Char_Name[DateManager.Char_Serect] + "ヨ、素敵ナ塊ヲマッテルゾ";


        // TextController receives the lines, _moji_cnt and this object, and SetNextLine starts the
        // first line.
        _textController.Syoki_Set(words, _moji_cnt, gameObject);
        _textController.SetNextLine();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// _cnt counts calls. The first call (0) does nothing, the second shows the timer, the third
    /// the target, and the fourth sets character animation 15; later calls only increment the
    /// count.
    /// </summary>
    public void Serifu_Start()
    {
        switch (_cnt)
        {
            case 1:
                time_set();
                break;

            case 2:
                mokuhyou_set();
                break;

            case 3:
                _charAnimation.Anime_set(15);
                break;

				default:break;
        }
        _cnt++;

    }

    private void time_set()
    {
        _timeObj.SetActive(true);
        _gameMangaer.Time_Syoki(); 
    }

    private void mokuhyou_set()
    {
        _mokuhyoObj.SetActive(true);
        _gameMangaer.Mokuhyo_Syoki(); 
    }

    /// <summary>
    /// Shrinks the king back to 0.1 over a second with ousamaOut on completion, while the bubble
    /// hides and play starts immediately.
    /// </summary>
    public void Serifu_End()
    {
        iTween.ScaleTo(_osamaObj, iTween.Hash("x", (0.1), "y", (0.1), "time",
         1f, "easetype", "linear", "oncomplete", "ousamaOut", "oncompletetarget", gameObject));


        _hukidashiObj.SetActive(false);

        game_start();
    }

    public void Btn_Skip()
    {
        // _skip_chk limits skipping to one use. The skip sets up the timer and target at once and
        // shrinks the combined king-and-bubble object over 3 s. It then shows a one-line complaint
        // and starts play.
        if (!_skip_chk)
        {
            _skip_chk = true;
            time_set();
            mokuhyou_set();

            iTween.ScaleTo(_ousamaToHukidashi, iTween.Hash("x", (0.1), "y", (0.1), "time",
         3f, "easetype", "linear", "oncomplete", "ousamaOut", "oncompletetarget", gameObject));

            string[] words = new string[1];
            words[0] = "チョット、王様マダオ話シ中ナノニッ・・・・";

            _textController.Syoki_Set(words, _moji_cnt, gameObject);
            _textController.SetNextLine();
            game_start();
        }
    }

    /// <summary>
    /// Reached from both Serifu_End and Btn_Skip. Game_Start runs only while GameMangaer.All_move
    /// is false; the rotation, character animation 6 and the hiding of the tap and skip buttons run
    /// every time.
    /// </summary>
    private void game_start()
    {
        if (!GameMangaer.All_move)
            _gameMangaer.Game_Start();
        _moveRevolution.enabled = true;
        _charAnimation.Anime_set(6);
        _btn_Tap.SetActive(false);
        _btn_Skip.SetActive(false);

    }

    private void ousamaOut()
    {
        _startMangaer.SetActive(false);
    }
}
