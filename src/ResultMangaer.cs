/*
 * Runs the end-of-stage result scene. Syoki_Set is the entry point: it swaps the play view for the
 * result camera and pins the rolled katamari and the chosen character beside _osama_ouji. It then
 * decides clear or fail by comparing the target size with the reached size, writes progress into
 * DateManager, and fills in the size and coin texts. A rainbow sweep ends in a coroutine that
 * reveals the score, the coins, the optional ad button and the OK button one second apart.
 * Pressing OK (Btn_Exit) pays out the coins and plays either the clear or the fail sequence, each
 * a chain of Invoke timers that ends in a DateManager.ScreenChange.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResultMangaer : MonoBehaviour
{

    [SerializeField] private GameObject _hosikuzu;

    [SerializeField] private GameMangaer _gameMangaer;
    [SerializeField] private CoinManager _coinManager;

    [SerializeField] private GameObject _kaminariObj;

    [SerializeField] private GameObject _resultCamera;
    [SerializeField] private GameObject _osama_ouji;
    [SerializeField] private GameObject _katamari;
    [SerializeField] private KatamariManager _katamariManager;
    [SerializeField] private Rigidbody _katamariRigi;

    [SerializeField] private GameObject _itemCamera;
    [SerializeField] private GameObject _GameMain;
    [SerializeField] private GameObject _rainbowImage;
    [SerializeField] private GameObject _target;

    [SerializeField] private GameObject _score;
    [SerializeField] private GameObject _coin;
    [SerializeField] private GameObject _btn_ad;
    [SerializeField] private GameObject _btn_ok;

    [SerializeField] private Text _score_text;
    [SerializeField] private Text _coin_text;
    [SerializeField] private MoveBigSmall _coinMoveBigSmall;

    [SerializeField] private GameObject _hukidashi_Ok;
    [SerializeField] private Text _ok_text;


    [SerializeField] private GameObject _hukidashi_Ng;
    [SerializeField] private Text _ng_text;

    [SerializeField] private GameObject _targetKatamari;
    [SerializeField] private Animator _kuti_animator;
    [SerializeField] private Animator _te_animator;

    [SerializeField] private GameObject _bestObj;
    [SerializeField] private Text _mokuhyouText;
    [SerializeField] private MoveBigSmall _moveBigSmall;

    [SerializeField] private Animator _haikeiAnimator;

    [SerializeField] private GameObject _masageBoard;
    [SerializeField] private Text _masageText;

    private GameObject _char_Obj = null;

    /// <summary>
    /// Coin amount shown and paid out on OK; it starts equal to _get_score_coin and is doubled by
    /// each Ad_Get call.
    /// </summary>
    private int _get_coin=0;
    private Animator _charAnimator;

    /// <summary>
    /// _mokuhyou is the target size and _gensaisu the reached size, both read from GameMangaer in
    /// Syoki_Set and both converted to text by KmMCmString.
    /// </summary>
    private int _mokuhyou = 0;
    private int _gensaisu=0;

    /// <summary>
    /// Outcome fixed in Syoki_Set and read by Btn_Exit to choose stg_clear or stg_over.
    /// </summary>
    private bool _clear_chk = false;

    private int _get_score_coin = 0;


    /// <summary>
    /// Kind of ad request in flight: 1 for the ad played on entry when DateManager.Ad_move was set,
    /// 2 for the coin-doubling ad; Ad_Move_End branches on it.
    /// </summary>
    private int _ad_move_load = 0;
    private AdfuriMoveManger _ad;

    // Start is called before the first frame update
    void Start()
    {
        // Everything that start_set reveals later, plus both speech bubbles and the message board,
        // starts hidden.
        ui_false();
        _hukidashi_Ng.SetActive(false);
        _hukidashi_Ok.SetActive(false);
       _masageBoard.SetActive(false);
    }

    private void ui_false()
    {
        _score.SetActive(false);
        _coin.SetActive(false);
        _btn_ad.SetActive(false);
        _btn_ok.SetActive(false);
    }

    public void Syoki_Set()
    {
        // _ad has to be assigned here, before ad_start below and before start_set reads its state.
        _ad = GameObject.FindWithTag("Ad").GetComponent<AdfuriMoveManger>();

        // TimeOutMangaer.Btn_Continue raises this flag; clearing it before the ad starts means the
        // entry ad plays once per continue.
        if (DateManager.Ad_move)
        {
            DateManager.Ad_move = false;
            ad_start(1);
        }

        _itemCamera.SetActive(false);
        _GameMain.SetActive(false);
        _resultCamera.SetActive(true);

        katamari_set();
        char_put();
        _mokuhyou = _gameMangaer.Get_mokuhyou();
        _gensaisu = _gameMangaer.Get_gensaisu();

        
        // Equal sizes count as a clear: for example, target 100 and reached 100 give _clear_chk
        // true.
        if (_mokuhyou <= _gensaisu)
        {
            _clear_chk = true;
            // The clear mark is written only when the selected stage index fits inside Stg_Clear.
            if (DateManager.Stg_Serect < DateManager.Stg_Clear.Length)
            {
                DateManager.Stg_Clear[DateManager.Stg_Serect] = 2;
            }
            // デイリーミッションのステージとキャラならクリア
            if (DateManager.Stg_Misson[0] == 1 && DateManager.Stg_Misson[3] == 0 && DateManager.Stg_Misson[1] == DateManager.Stg_Serect && DateManager.Stg_Misson[2] == DateManager.Char_Serect)
            {
                // Setting index 3 keeps a second clear of the same stage and character from
                // matching the condition again; index 4 is raised alongside it.
                DateManager.Stg_Misson[3] = 1;
                DateManager.Stg_Misson[4] = 1;
            }
            // Katamari_Date[3] advances by one per clear until it reaches Lv_Max. From then on
            // New_Wakusei is Lv_Max + 1, and stg_clear reads Item_Date.Mokuhyou_Wakusei at that
            // index, so that array needs an entry there.
            if (DateManager.Katamari_Date[3] < DateManager.Lv_Max)
            {
                DateManager.Katamari_Date[3]++;
                DateManager.New_Wakusei = DateManager.Katamari_Date[3];
            }
            else
            {
                DateManager.New_Wakusei = DateManager.Lv_Max + 1;
            }
        }
        else
        {
            _clear_chk = false;

        }

        // The rainbow sweep's completion drives itween_ue and the staged reveal of the result UI.
        Invoke("rainbow_up", 0.1f);
        // Henkan splits the size into metres, centimetres and millimetres at [0], [1] and [2].
        // Each part is appended only when it is at least 1, in a smaller font for each smaller
        // unit. For example, parts {1, 23, 0} give "<size=30>1m</size><size=25>23cm</size>", and
        // all-zero parts leave the text empty.
        int gensaisuLv = KmMCmString.Katamari_StgLv(_gensaisu);
        int[] saizu = KmMCmString.Henkan(_gensaisu, gensaisuLv);

        string scoreText = string.Empty;
        if (saizu[0] >= 1)
        {
            scoreText = "<size=30>" + saizu[0].ToString() + "m</size>";
        }

        if (saizu[1] >= 1)
        {
            scoreText = scoreText + "<size=25>" + saizu[1].ToString() + "cm</size>";
        }

        if (saizu[2] >= 1)
        {
            scoreText = scoreText + "<size=20>" + saizu[2].ToString() + "mm</size>";
        }

        _score_text.text = scoreText;

        // The target goes through the same conversion with its own font sizes and gets the label
        // prefix below.
        int mokuhyouLv = KmMCmString.Katamari_StgLv(_mokuhyou);
        int[] mokuhyouSaizu = KmMCmString.Henkan(_mokuhyou, mokuhyouLv);
        string mokuhyouStr = string.Empty;
        if (mokuhyouSaizu[0] >= 1)
        {
            mokuhyouStr = "<size=26>" + mokuhyouSaizu[0].ToString() + "m</size>";
        }

        if (mokuhyouSaizu[1] >= 1)
        {
            mokuhyouStr = mokuhyouStr + "<size=23>" + mokuhyouSaizu[1].ToString() + "cm</size>";
        }

        if (mokuhyouSaizu[2] >= 1)
        {
            mokuhyouStr = mokuhyouStr + "<size=20>" + mokuhyouSaizu[2].ToString() + "mm</size>";
        }
        _mokuhyouText.text ="目標："+ mokuhyouStr;

        // The MoveBigSmall effect on the target text is turned on only after a fail.
        if (!_clear_chk)
            _moveBigSmall.enabled = true;


       
        // BestScore_Chk decides whether the best-score badge is shown.
        bool best = _gameMangaer.BestScore_Chk();
        _bestObj.SetActive(best);

        // Coin reward is the reached size times the per-level multiplier, truncated to int, plus a
        // per-level base, both indexed by Katamari_Saigo_Lv. For example, size 150 with multiplier
        // 0.5 and base 10 gives 75 + 10 = 85.
        _get_score_coin = (int)(_gensaisu * Item_Date.Coin_Kakeru[DateManager.Katamari_Saigo_Lv]);
        _get_score_coin += Item_Date.Coin_Kihon[DateManager.Katamari_Saigo_Lv];

        // _get_score_coin keeps the undoubled reward; _get_coin is what Ad_Get doubles and
        // Btn_Exit pays out.
        _get_coin = _get_score_coin;
        _coin_text.text = _get_coin.ToString();
    }

    private void rainbow_up()
    {
        // Moves the rainbow image to _target's world y over one second. On completion iTween calls
        // itween_ue on this object by name, so the method name and the string must match.
        iTween.MoveTo(_rainbowImage, iTween.Hash("y", _target.transform.position.y, "time", 1f, "easetype", "linear"
            , "oncomplete", "itween_ue", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// The request kind is stored before the ad starts so that Ad_Move_End can branch on it; this
    /// object is the one handed to the ad manager.
    /// </summary>
    private void ad_start(int nam)
    {
        _ad_move_load = nam;

        _ad.Ad_Move(gameObject);
    }

    public void Ad_Move_End()
    {
        // Kind 1 (the entry ad) needs no follow-up. Kind 2 doubles the coins and shows a message
        // that board_off hides after 2.5 seconds.
        switch (_ad_move_load)
        {
            case 1:break;

            case 2:
                Ad_Get();
                _masageBoard.SetActive(true);
                _masageText.text = "獲得コインが2倍になりました";
                Invoke("board_off", 2.5f);

                break;
        }
    }

    public void Ad_Move_Ng()
    {
        // On failure only the message board appears: _get_coin is unchanged, and the ad button
        // that Ad_Start hid stays hidden.
        _masageBoard.SetActive(true);
        _masageText.text = "広告の読み込みに失敗しました";
        Invoke("board_off", 2.5f);
    }

    private void board_off()
    {
        _masageBoard.SetActive(false);
    }

    /// <summary>
    /// Poses the katamari for display by its final level Katamari_Saigo_Lv. Levels 1–3 get scale
    /// 0.4, 4–6 get 0.2 and 7–9 get 0.17, all at height 1.48. Levels 10–12 get 0.15, and 13 and up
    /// or any other value get 0.1, all at height 1.81.
    /// </summary>
    private void katamari_set()
    {
        float sca;
        float posi_y;
        switch (DateManager.Katamari_Saigo_Lv)
        {
            case 1:
            case 2:
            case 3:
                posi_y = 1.48f;
                sca = 0.4f;
                break;

            case 4:
            case 5:
            case 6:
                posi_y = 1.48f;
                sca = 0.2f;
                break;

            case 7:
            case 8:
            case 9:
                posi_y = 1.48f;
                sca = 0.17f;
                break;

            case 10:
            case 11:
            case 12:
                posi_y = 1.81f;
                sca = 0.15f;
                break;

            case 13:
            case 14:
            case 15:
                posi_y = 1.81f;
                sca = 0.1f;
                break;

            case 16:
            case 17:
                posi_y = 1.81f;
                sca = 0.1f;
                break;

            default:
                posi_y = 1.81f;
                sca = 0.1f;
                break;
        }

        // Parenting to _osama_ouji first makes the local position and scale below relative to it.
        _katamari.transform.parent = _osama_ouji.transform;
        _katamari.transform.localPosition = new Vector3(1.29f, posi_y, -11f);
        _katamari.transform.localScale = new Vector3(sca, sca, sca);
        // Removing the KatamariManager and Rigidbody components stops its script and physics from
        // moving the katamari out of this pose; Destroy takes effect at the end of the frame.
        Destroy(_katamariManager);
        Destroy(_katamariRigi);
    }

    private void char_put()
    {

        // The selected character's prefab is loaded from Resources by name and spawned at the
        // origin. After parenting, its local position is relative to _osama_ouji, while its
        // rotation is set in world space.
        string prefab_name =PrefabName.PrefabName_Set(DateManager.Char_Serect);


        GameObject serectChar = Resources.Load(prefab_name) as GameObject;

        GameObject ins;
        ins = Instantiate(serectChar, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        ins.transform.parent = _osama_ouji.transform;
        ins.transform.rotation = Quaternion.Euler(0f,-36f, 0f);
        ins.transform.localPosition = new Vector3(2f,-1f,-20f);
        float sca = 0.3f;
        ins.transform.localScale = new Vector3(sca, sca, sca);


        _char_Obj = ins;
        _charAnimator = ins.GetComponent<Animator>();
        // The character gets its own copy of the "char_anime" controller. Ugoki 0 is its starting
        // state, later switched to 13 on a clear or to 10 and then 12 on a fail.
        _charAnimator.runtimeAnimatorController = Instantiate(Resources.Load("char_anime")) as RuntimeAnimatorController;
        _charAnimator.SetInteger("Ugoki", 0);
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// iTween completion callback from rainbow_up: it hides the rainbow and starts start_set by
    /// name.
    /// </summary>
    private void itween_ue()
    {
        _rainbowImage.SetActive(false);
        StartCoroutine("start_set");
    }

    /// <summary>
    /// Reveals the score at 1 s, the coin total at 2 s and the OK button at 3 s, each with SE2. The
    /// ad button appears only when the ad manager reports state 1, so coin doubling is offered only
    /// then.
    /// </summary>
    IEnumerator start_set()
    {

        yield return new WaitForSeconds(1f);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE2");
        _score.SetActive(true);


        yield return new WaitForSeconds(1f);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE2");
        _coin.SetActive(true);
        if (_ad.Get_State() == 1)
        {
            _btn_ad.SetActive(true);
        }

        yield return new WaitForSeconds(1f);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE2");
        _btn_ok.SetActive(true);
    }

    /// <summary>
    /// Clear sequence: the speech names the planet at New_Wakusei, and the katamari is detached and
    /// floated to _targetKatamari's height with a 1 s delay and 5 s of travel. SE63 plays at 0.8 s,
    /// and the switch to screen 5 is requested at 3 s, while the float is still moving.
    /// </summary>
    private void stg_clear()
    {
        _ok_text.text = "コレナラ素敵ナ、";
        _ok_text.text += Item_Date.Mokuhyou_Wakusei[DateManager.New_Wakusei];
        _ok_text.text += "ニナリソウネ";
        _hukidashi_Ok.SetActive(true);
        
        _kuti_animator.SetInteger("Ugoki", 1);

        // Setting the parent keeps the world position, so the katamari leaves _osama_ouji without
        // jumping.
        _katamari.transform.parent = _katamari.transform.parent.parent;

        iTween.MoveTo(_katamari, iTween.Hash("y",_targetKatamari.transform.position.y,  "delay", 1f, "time", 5f, "easetype", "linear"
        ));
        
        _charAnimator.SetInteger("Ugoki", 13);
        Invoke("wakusei_up", 0.8f);
        Invoke("katamari_up", 3f);
    }

    private void wakusei_up()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE63");
    }


    private void katamari_up()
    {
        
        DateManager.ScreenChange(5);
    }

    /// <summary>
    /// Fail sequence, timed from OK: the speech and background state 1 at 0 s, background state 2
    /// with SE66 at 0.8 s, the katamari shrink at 2 s, stardust at 3.5 s, and the switch to screen
    /// 4 at 5.5 s.
    /// </summary>
    private void stg_over()
    {
        _kuti_animator.SetInteger("Ugoki", 1);

        // Integer Random.Range excludes the upper bound, so it draws 0 to 7, one value per listed
        // line.
        int serifu = UnityEngine.Random.Range(0, 8);
        string text = string.Empty;
        switch (serifu)
        {
            case 0:
                text = "小サスギル…全然ダメデス";
                break;
            case 1:
                text = "全然足リナイ、コレジャ足リナイ";
                break;
            case 2:
                text = "王様ノ言ッタコト、聞イテマシタ？";
                break;
            case 3:
                text = "モット素敵ナ塊ガ欲シインデスケド";
                break;
            case 4:
                text = "期待シタ王様ガイケナカッタノデス";
                break;
            case 5:
                text = "コノ塊ジャ、テンション下ガルヨネ";
                break;
            case 6:
                text = "サヨーーーナラーーー";
                break;
            case 7:
                text = "バカヨネ、信ジタ王様ガバカナノネ";
                break;
            default:
                text = "王様ノ言ッタコト、聞イテマシタ?!";
                break;

        }

        _ng_text.text = text;


        _hukidashi_Ng.SetActive(true);
        _charAnimator.SetInteger("Ugoki", 10);
        _haikeiAnimator.SetInteger("Ugoki", 1);


        Invoke("kaminari_start", 0.8f);

        Invoke("katamari_destroy", 2f);
    }

    private void kaminari_start()
    {
        
       
        _haikeiAnimator.SetInteger("Ugoki", 2);

        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE66");
    }

    private void katamari_destroy()
    {
        _kuti_animator.SetInteger("Ugoki", 0);
        _te_animator.SetInteger("Ugoki", 1);

        // The katamari scales to zero over half a second while the hand animation plays.
        iTween.ScaleTo(_katamari, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time",
        0.5f, "easetype", "linear"));

        _charAnimator.SetInteger("Ugoki", 12);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE62");

 
        Invoke("katamari_hoshi", 1.5f);
    }

    private void katamari_hoshi()
    {
        // Hides the fail speech, shows the stardust object and resets the hand before the final
        // two-second wait.
        _hukidashi_Ng.SetActive(false);
        _hosikuzu.SetActive(true);
        _te_animator.SetInteger("Ugoki", 0);

        Invoke("stg_serect", 2);
    }

    private void stg_serect()
    {
        DateManager.ScreenChange(4);

        SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();
        SingletonMonoBehaviour<AudioManager>.Instance.StopSE();
    }
    


    /// <summary>
    /// OK button: coins go to both CoinKeisanMangaer and _coinManager here, so an ad doubling must
    /// finish before OK to count. The UI is then hidden, and the outcome fixed in Syoki_Set picks
    /// the sequence.
    /// </summary>
    public void Btn_Exit()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE7");
        CoinKeisanMangaer.Coin_Set(_get_coin);
        _coinManager.Coin_Set(_get_coin);
        ui_false();

        if (_clear_chk)
        {
            stg_clear();
        }
        else
        {
            stg_over();
        }
    }

    public void Ad_Start()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        // Hiding the button first keeps a second tap from starting another coin-doubling request.
        _btn_ad.SetActive(false);
        ad_start(2);
    }

    public void Ad_Get()
    {
        // Each call doubles the current amount again, then refreshes the text and pulses the coin
        // display.
        _get_coin *= 2;
        _coin_text.text = _get_coin.ToString() ;
        _coinMoveBigSmall.PyoStart();
    }
}
