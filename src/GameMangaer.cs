/*
 * Runs one play session of a rolling-ball game in Unity. It sets the starting level and size from
 * the selected stage, lays stage pieces end to end along the z axis, counts down the timer, and
 * grows the ball as items are picked up. Awake picks the level and stage group, Start builds the
 * first seven pieces and places the ball on the third, and Game_Start sets the static All_move
 * flag so Update starts the countdown. Item_Get adds points to the current size, which can raise
 * the level, move the camera and switch piece generation to the closing phase; Next_Stg appends
 * one piece and destroys the oldest. Mokuhyo_Syoki reads the target that Start sets, so it only
 * gives a meaningful display after Start has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Mixes static fields read by other scripts with per-scene serialized references; static values
/// outlive the scene, so Awake and Start overwrite the ones they depend on.
/// </summary>
public class GameMangaer : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can read the level; Awake sets it from the stage selection and
    /// katamari_kakudai raises it by one per level-up.
    /// </summary>
    public static int Katamari_Lv;              // 塊のlv
    /// <summary>
    /// Within this class it is only read, by the check in Item_Get that turns off the size bonus
    /// for certain stage and level pairs.
    /// </summary>
    public static int Katamari_Stg = 1;
    /// <summary>
    /// Gates the countdown in Update; set by Game_Start and Time_Continue, cleared by time_chk when
    /// time runs out.
    /// </summary>
    public static bool All_move;                // 全体を動かすか


    [SerializeField] private Projector _projector;
    [SerializeField] private GameObject _shadowProjector;
    [SerializeField] private GameObject _startObj;

    /// <summary>
    /// Progress marker scaled in x and y by the fraction of the target reached, with z scale 0.
    /// </summary>
    [SerializeField] private GameObject _moyaObj;
    [SerializeField] private GameObject _dengerObj;
    [SerializeField] private Text _hunText;
    [SerializeField] private Text _minText;
    [SerializeField] private Text _mokuhyouText;
    [SerializeField] private Text _gensaizuText;

    [SerializeField] private GetItem _getItem;
    [SerializeField] private GetItem _getItem_3D;
    [SerializeField] private Item3D _item3D;
    [SerializeField] private Text _nameText;
    [SerializeField] private Text _pointText;
    [SerializeField] private MoveBigSmall _item_moveBigSmall;
    [SerializeField] private ObjJointTrigar _objJointTrigar;

    [SerializeField] private GameObject _katamariObj; // 塊

    [SerializeField] private CoinManager _coinManager;

    // 建物が何個出ているか
    int _stg_cnt;

    // stgのリスト
    int[] _stg_list;

    // 今の段階が　前　後　中　
    int _stg_ichi = 0;

    // 何ステージの内か
    int _stg_pre;

    // ステージ親
    [SerializeField] private GameObject _stg_All;

    /// <summary>
    /// Shown by time_chk at timeout and hidden again in Start.
    /// </summary>
    [SerializeField] private GameObject _timeoutObj;

    [SerializeField] private TimeOutMangaer _timeOutMangaer;

    [SerializeField] private katamariChar _katamariChar;
    /// <summary>
    /// Receives animation state 8 at timeout and 6 on continue, while _katamariChar only gets
    /// Char_Z on level-up.
    /// </summary>
    [SerializeField] private katamariChar _charAnimation;

    // 次のステージの場所
    int _next_cnt;

    // 削除ステージ再後の番号
    int _destroy_stg_cnt = 0;

    [SerializeField] private CameraTargetMove _cameraTargetMove;

    // ステージのチェックカウント
    int _stg_chk_cnt = 0;

    [SerializeField] private Text _text_katamari_Lv;
    [SerializeField] private Text _text_stgNam;

    // レベルマックスのサイズは　決まっていれば表示
    int _katamari_next_lv;
    /// <summary>
    /// Size in Item_Date.Katamari_Lv_mm that _gensaisu must reach for the next level; set past
    /// _katamari_saizuMax once the table runs out, so it can then never be reached.
    /// </summary>
    int _katamari_nextsaizu;

    [SerializeField] private BgmNameMangaer _bgmNameMangaer;

    [SerializeField] private KatamariManager _katamariManager;


    /// <summary>
    /// Current size in the units of the Item_Date tables; starts at the table value for the
    /// starting level, rises in Item_Get, falls in Item_Out and is capped at _katamari_saizuMax.
    /// </summary>
    int _gensaisu;
    /// <summary>
    /// Target size, set in Start either from the stage target table or from the best score.
    /// </summary>
    int _mokuhyou;
    /// <summary>
    /// Remaining seconds of the round, counted down each frame by time_chk.
    /// </summary>
    float _timeCnt;

    /// <summary>
    /// Reciprocal of the target, so size times this value is the fraction of the target reached;
    /// set by Mokuhyo_Syoki.
    /// </summary>
    float _katamari_memori;

    // ステージ情報を
    List<GameObject> _stg_narabi = new List<GameObject>();
    /// <summary>
    /// Z length of each placed piece, parallel to _stg_narabi by index; neither list ever has
    /// entries removed, so indices stay aligned with _next_cnt.
    /// </summary>
    List<float> _stg_size = new List<float>();

    /// <summary>
    /// Prefab sets per stage group: _mae pieces are placed in order first, _naka pieces repeat in
    /// the order held in _stg_list, and _ato pieces close the group before stg_put moves to the
    /// next group.
    /// </summary>
    [SerializeField] private GameObject[] Prefab_Stg1_mae;
    [SerializeField] private GameObject[] Prefab_Stg1_naka;
    [SerializeField] private GameObject[] Prefab_Stg1_ato;

    [SerializeField] private GameObject[] Prefab_Stg2_mae;
    [SerializeField] private GameObject[] Prefab_Stg2_naka;
    [SerializeField] private GameObject[] Prefab_Stg2_ato;

    [SerializeField] private GameObject[] Prefab_Stg3_mae;
    [SerializeField] private GameObject[] Prefab_Stg3_naka;
    [SerializeField] private GameObject[] Prefab_Stg3_ato;

    [SerializeField] private GameObject[] Prefab_Stg4_mae;
    [SerializeField] private GameObject[] Prefab_Stg4_naka;
    [SerializeField] private GameObject[] Prefab_Stg4_ato;

    [SerializeField] private GameObject[] Prefab_Stg5_mae;
    [SerializeField] private GameObject[] Prefab_Stg5_naka;
    [SerializeField] private GameObject[] Prefab_Stg5_ato;

    [SerializeField] private GameObject[] Prefab_Stg6_mae;
    [SerializeField] private GameObject[] Prefab_Stg6_naka;
    [SerializeField] private GameObject[] Prefab_Stg6_ato;

    [SerializeField] private GameObject[] Prefab_Stg7_mae;
    [SerializeField] private GameObject[] Prefab_Stg7_naka;
    [SerializeField] private GameObject[] Prefab_Stg7_ato;

    [SerializeField] private GameObject[] Prefab_Stg8_mae;
    [SerializeField] private GameObject[] Prefab_Stg8_naka;
    [SerializeField] private GameObject[] Prefab_Stg8_ato;

    /// <summary>
    /// Group 9 has no _ato set, which is why katamari_kakudai never switches group 9 to the closing
    /// phase.
    /// </summary>
    [SerializeField] private GameObject[] Prefab_Stg9_mae;
    [SerializeField] private GameObject[] Prefab_Stg9_naka;
    /// <summary>
    /// Seconds restored by Time_Continue.
    /// </summary>
    private float _time_Continue = 20f;
    /// <summary>
    /// Static second gate for the countdown beside All_move; Start sets it true.
    /// </summary>
    public static bool Time_Cnt_Chk;
    /// <summary>
    /// Makes the low-time warning in time_set fire only once per countdown; Time_Continue clears it
    /// so it can fire again.
    /// </summary>
    bool _time_warning = false;
    /// <summary>
    /// Number of pieces stg_set lays down at start; stg_set and Start index pieces 0 and 2, so this
    /// must stay at least 3.
    /// </summary>
    int _stg_syoki = 7;
    /// <summary>
    /// Takes integer Ugoki: 1 for the low-time warning, 2 at timeout, 0 on continue.
    /// </summary>
    [SerializeField] private Animator _timeAnimator;

    // 止まっている　塊の大きさ最大値
    int _katamari_saizuMax = 9999999;

    #region アイテム

    /// <summary>
    /// Collected item objects in pickup order, oldest first; Item_Get trims from the oldest end and
    /// Item_Out drops from the newest end.
    /// </summary>
    private List<GameObject> _item_get_obj = new List<GameObject>();

    int _item_get_max = 50;

    /// <summary>
    /// Number of newest items Item_Out tries to drop per call.
    /// </summary>
    int _item_oti = 3;

    #endregion

    // コインのゲット値
    int _get_coin = 1;

    // 時間0秒後の　文言に持ってくるか
    int _time_warning_start = 5;

    int[] test_stg_list = { 0, 1, 2, 3, 4, 5, 6, 7 };
    int test_stg_cnt;

    /// <summary>
    /// Selections 1 to 9 map to starting level 2n-1 and stage group n, e.g. selection 4 gives level
    /// 7 and group 4; any other value keeps the static level from before and leaves the group and
    /// size at 0.
    /// </summary>
    void Awake()
    {
        _dengerObj.SetActive(false);
        // ステージ　段階　
        switch (DateManager.Stg_Serect)
        {
            case 1:
                Katamari_Lv = 1;
                _stg_pre = 1;
                _gensaisu = Item_Date.Katamari_Lv_mm[Katamari_Lv];
                break;
            case 2:
                Katamari_Lv = 3;
                _stg_pre = 2;
                _gensaisu = Item_Date.Katamari_Lv_mm[Katamari_Lv];
                break;
            case 3:
                Katamari_Lv = 5;
                _stg_pre = 3;
                _gensaisu = Item_Date.Katamari_Lv_mm[Katamari_Lv];
                break;
            case 4:
                Katamari_Lv = 7;
                _stg_pre = 4;
                _gensaisu = Item_Date.Katamari_Lv_mm[Katamari_Lv];
                break;
            case 5:
                Katamari_Lv = 9;
                _stg_pre = 5;
                _gensaisu = Item_Date.Katamari_Lv_mm[Katamari_Lv];
                break;
            case 6:
                Katamari_Lv = 11;
                _stg_pre = 6;
                _gensaisu = Item_Date.Katamari_Lv_mm[Katamari_Lv];
                break;
            case 7:
                Katamari_Lv = 13;
                _stg_pre = 7;
                _gensaisu = Item_Date.Katamari_Lv_mm[Katamari_Lv];
                break;
            case 8:
                Katamari_Lv = 15;
                _stg_pre = 8;
                _gensaisu = Item_Date.Katamari_Lv_mm[Katamari_Lv];
                break;
            case 9:
                Katamari_Lv = 17;
                _stg_pre = 9;
                _gensaisu = Item_Date.Katamari_Lv_mm[Katamari_Lv];
                break;
            default:
                break;
        }

        // Starts generation in the opening phase; stg_list_set with phase 0 only zeroes the piece
        // index, and the middle-phase list is first built when stg_put leaves the opening phase.
        _stg_ichi = 0;
        stg_list_set();
        kage_set();
    }

    void Start()
    {
        Time_Cnt_Chk = true;
        _startObj.SetActive(true);
        _time_warning = false;


        _katamari_next_lv = Katamari_Lv + 1;


        // Reads one entry past the current level, so Katamari_Lv_mm needs an entry for the
        // starting level plus one.
        _katamari_nextsaizu = Item_Date.Katamari_Lv_mm[_katamari_next_lv];

        // 自分のlvと次サイズ
        _text_katamari_Lv.text = "LV:" + Katamari_Lv.ToString() + "\n現サイズ：" + _gensaisu.ToString() + "\n次サイズ：" +
                                 _katamari_nextsaizu.ToString();

        // Katamari_Date[3] plus one picks the entry in Stage_Mokuhyo; beyond Stg_Max the saved
        // best score becomes the target instead.
        int stg_cnt = (DateManager.Katamari_Date[3] + 1); // 今のステージ　+１が　Map

        // 次の相撲がとるステージ
        if (stg_cnt > DateManager.Stg_Max)
            _mokuhyou = DateManager.Best_Score;
        else
            _mokuhyou = Item_Date.Katamari_Lv_mm[Item_Date.Stage_Mokuhyo[stg_cnt]];


        // Round length comes from Stage_Time indexed by Katamari_Date[1].
        _timeCnt = Item_Date.Stage_Time[DateManager.Katamari_Date[1]];

        // Pieces must exist before the ball is placed, because its z is taken from the third
        // piece.
        stg_set();

        float scale = Item_Date.KatamariScale[Katamari_Lv];
        float point_y = 2.94f;

        _katamariObj.transform.localScale = new Vector3(scale, scale, scale);
        // Ball sits at the fixed height point_y over the third piece, leaving two pieces behind
        // it.
        _katamariObj.transform.localPosition = new Vector3(0, point_y, _stg_narabi[2].transform.localPosition.z);
        // Physics is switched on only after scale and position are set.
        _katamariObj.GetComponent<Rigidbody>().isKinematic = false;

        _timeoutObj.SetActive(false);
        DateManager.Rizarud_chk = false;
    }

    void Update()
    {
        // 動いていたら
        if (All_move)
        {
            // Runs only while both static flags are true, so a timeout, which clears All_move,
            // halts the countdown until Time_Continue.
            if (Time_Cnt_Chk)
                time_chk();
        }
    }

    // 影セット
    void kage_set()
    {
    }

    /// <summary>
    /// Public entry that only refreshes the timer text, without changing the count.
    /// </summary>
    public void Time_Syoki()
    {
        time_set();
    }

    // 時間の表示
    void time_set()
    {
        // 分
        _hunText.text = Mathf.Floor((int) _timeCnt / 60).ToString();
        // 秒数
        _minText.text = ((int) _timeCnt % 60).ToString();

        // The text above uses the int part of the count, so 125.7 seconds shows 2 and 5. The
        // warning fires on the first refresh with the count under _time_warning_start (5), moving
        // the animator to state 1 and starting Bgm1.
        if (!_time_warning && _timeCnt < _time_warning_start)
        {
            _time_warning = true;
            _timeAnimator.SetInteger("Ugoki", 1);
            AudioManager.Instance.PlayBGM("Bgm1");
        }
    }

    /// <summary>
    /// Sets up the target display: the marker is scaled to size over target, capped at 1 (size 30
    /// against target 120 gives 0.25), then the target is written as metres, centimetres and
    /// millimetres and the current size text is refreshed.
    /// </summary>
    public void Mokuhyo_Syoki()
    {
        // 残ナンパー１
        _katamari_memori = 1f / _mokuhyou;

        // 100までだったら塊の方使う
        float moya_add = _katamari_memori * _gensaisu;

        if (moya_add > 1f) moya_add = 1f;

        _moyaObj.transform.localScale = new Vector3(moya_add, moya_add, 0);

        // The target is converted with a type derived from the target itself, whereas
        // gen_saize_set passes the current level.
        int change_type = KmMCmString.Katamari_StgLv(_mokuhyou);
        int[] nanpa = KmMCmString.Henkan(_mokuhyou, change_type);


        // Only parts of 1 or more are appended, so parts {1, 0, 5} give 1m5mm; a target whose
        // parts are all 0 leaves the text empty.
        string mokuhyouStr = string.Empty;
        if (nanpa[0] >= 1)
        {
            mokuhyouStr = nanpa[0] + "m";
        }

        if (nanpa[1] >= 1)
        {
            mokuhyouStr = mokuhyouStr + nanpa[1] + "cm";
        }

        if (nanpa[2] >= 1)
        {
            mokuhyouStr = mokuhyouStr + nanpa[2] + "mm";
        }

        _mokuhyouText.text = mokuhyouStr;


        gen_saize_set();
    }


    // 現在の大きさ
    void gen_saize_set()
    {
        // Henkan splits the size into m, cm and mm parts, with the current level as its conversion
        // type.
        int[] moya_anpa = KmMCmString.Henkan(_gensaisu, Katamari_Lv);
        string sizeStr;

        // mから見ていく
        if (moya_anpa[0] >= 1)
        {
            // The largest nonzero unit decides the layout and all smaller units are shown even
            // when zero, so parts {0, 3, 0} give 3cm then 0mm; the size tags are Unity rich text.
            sizeStr = "<size=30>" + moya_anpa[0] + "m</size>" +
                      "<size=25>" + moya_anpa[1] + "cm</size>" +
                      "<size=15>" + moya_anpa[2] + "mm</size>";
        }
        else if (moya_anpa[1] >= 1)
        {
            sizeStr = "<size=30>" + moya_anpa[1] + "cm</size>" +
                      "<size=25>" + moya_anpa[2] + "mm</size>";
        }
        else
        {
            sizeStr = "<size=30>" + moya_anpa[2] + "mm</size>";
        }


        _gensaizuText.text = sizeStr;
    }

    /// <summary>
    /// Starts play: setting All_move lets Update begin the countdown, then background music is
    /// picked.
    /// </summary>
    public void Game_Start()
    {
        All_move = true;
        bgm_set();
    }

    void bgm_set()
    {
        // Integer Range excludes its upper bound, so this picks one of Bgm10 to Bgm16.
        int chosenNum = UnityEngine.Random.Range(10, 17);
        BgmManager.Instance.Play("Bgm" + chosenNum);
        _bgmNameMangaer.Name_In_Start(chosenNum);
    }

    // 獲得アイテム
    public void Item_Get(int item_nam, GameObject obj)
    {
        // リストに  
        _item_get_obj.Add(obj);


        // The first pickup of an item id flags it as new before its count is raised.
        if (DateManager.Item_Zukan_Cnt[item_nam] == 0)
        {
            DateManager.Item_Zukan_New[item_nam] = 1;
        }

        // 図鑑登録をカウント
        DateManager.Item_Zukan_Cnt[item_nam]++;

        // 50　以上になったら
        if (_item_get_obj.Count > _item_get_max)
        {
            // Keeps at most _item_get_max (50) items: once the list grows past that, the oldest
            // object is destroyed and dropped.
            Destroy(_item_get_obj[0]);
            _item_get_obj.RemoveAt(0);
        }


        // アイテムの詳細を出す
        item_syousai(item_nam);


        // At the cap no points are added and no level-up happens, though the item is still
        // recorded and its panel still shown.
        if (_gensaisu < _katamari_saizuMax)
        {
            int add_point = Item_Date.Item_Point[item_nam];

            // ステージ別　＋補正
            if (DateManager.Katamari_Date[0] > _stg_pre)
            {
                // The bonus applies only when Katamari_Date[0] is ahead of the current stage
                // group; chk turns it off for stage n at level 2n+1, for n from 1 to 7.
                bool chk = true;
                // ごみ捨て場手前check
                {
                    if (Katamari_Stg == 1 && Katamari_Lv == 3)
                        chk = false;
                    else if (Katamari_Stg == 2 && Katamari_Lv == 5)
                        chk = false;
                    else if (Katamari_Stg == 3 && Katamari_Lv == 7)
                        chk = false;
                    else if (Katamari_Stg == 4 && Katamari_Lv == 9)
                        chk = false;
                    else if (Katamari_Stg == 5 && Katamari_Lv == 11)
                        chk = false;
                    else if (Katamari_Stg == 6 && Katamari_Lv == 13)
                        chk = false;
                    else if (Katamari_Stg == 7 && Katamari_Lv == 15)
                        chk = false;
                }


                if (chk)
                {
                    // サイズ補正
                    float zousyouPoint = (DateManager.Katamari_Date[0] - (_stg_pre - 1)) * 0.3f + 1f;
                    // Factor is (Katamari_Date[0] - _stg_pre + 1) * 0.3 + 1, truncated after
                    // multiplying: with Katamari_Date[0] = 5 and _stg_pre = 3 it is 1.9, so 10
                    // points become 19.
                    add_point = (int) (add_point * zousyouPoint);
                }
            }

            _gensaisu += add_point;

            if (_gensaisu > _katamari_saizuMax)
            {
                _gensaisu = _katamari_saizuMax;
            }

            // The size text is refreshed before the level check, so it still converts with the old
            // level.
            gen_saize_set();

            // 自分の大きさに達したか
            katamari_kakudai();


            // The marker only grows while below target; once the target is reached it keeps its
            // last scale.
            if (_gensaisu < _mokuhyou)
            {
                float myAdd = _katamari_memori * _gensaisu;

                _moyaObj.transform.localScale = new Vector3(myAdd, myAdd, 0);
            }
            else
            {
                // バインド魂
                // ゴール終了
            }
        }
    }


    // ゲットしたら　転がっている　アイテム　大きくなる
    void katamari_kakudai()
    {
        // Raises at most one level per pickup: if one item crosses two thresholds, the second
        // level-up waits for the next Item_Get.
        if (Katamari_Lv < DateManager.Katamari_Lv_Max)
        {
            if (_gensaisu >= _katamari_nextsaizu)
            {
                Katamari_Lv++;

                _katamari_next_lv = Katamari_Lv + 1;


                // Once the level reaches the last table index, the next threshold is put beyond
                // the size cap, which blocks further level-ups.
                if (Katamari_Lv < Item_Date.Katamari_Lv_mm.Length - 1)
                    _katamari_nextsaizu = Item_Date.Katamari_Lv_mm[_katamari_next_lv];
                else
                    _katamari_nextsaizu = _katamari_saizuMax + 1000000;


                // 分かりやすいオブジェクトのところに　アイテムを移動して　、子オブジェクトを大きくして　元に戻す
                // 子オブジェクトの移動

                BroadcastMessage("Item_Move_Chk", SendMessageOptions.DontRequireReceiver);

                // The broadcast above calls Item_Move_Chk on this object and all its children,
                // skipping those without it; speed, joint trigger, camera and sound then follow
                // the new level.
                _katamariManager.Speed_Set();



                // 自分のlvと次サイズ
                _text_katamari_Lv.text = "LV:" + Katamari_Lv + "\n次サイズ：" + _katamari_nextsaizu;

                _objJointTrigar.Katamari_big();
                kage_set();

                katamari_Big();

                // ステージ　前フレームの時は横は出さない
                if (_stg_pre != 9)
                {
                    // 塊が奇数なら横出す
                    int amari = Katamari_Lv % 2;

                    if (amari == 1)
                    {
                        // Starting levels are odd, so every second level-up lands on an odd one:
                        // from selection 1, level 1 to 2 changes nothing and 2 to 3 starts the
                        // closing phase from whatever phase was running, skipping unplaced opening
                        // or middle pieces. stg_list_set resets _stg_cnt so the _ato pieces start
                        // at index 0; group 9 is excluded above because it has none.
                        _stg_ichi = 2;
                        stg_list_set();
                    }
                }

                _katamariChar.Char_Z();
            }
        }
    }

    /// <summary>
    /// Moves the camera for the scale of the new level and plays SE4.
    /// </summary>
    void katamari_Big()
    {
        _cameraTargetMove.Camera_Move(Item_Date.KatamariScale[Katamari_Lv]);
        AudioManager.Instance.PlaySE("SE4");
    }

    // 15個　以上でられてきたら　持っているゴミを外に出す
    public void Item_Out()
    {
        // 6 5 4 3
        for (int end = _item_get_obj.Count - _item_oti, i = _item_get_obj.Count - 1; i >= end; i--)
        {
            // The loop bounds are fixed before it starts, so with fewer than _item_oti items the
            // index goes negative and this check ends the loop once the list is empty; e.g. with 2
            // items, i runs 1, then 0, then at -1 the list is empty and it breaks.
            if (_item_get_obj.Count > 0)
            {
                // Dropped items are reparented to the parent of the newest stage piece, which
                // stg_put sets to _stg_All.
                int stg_amari = _stg_narabi.Count - 1;
                GameObject stgFrame = _stg_narabi[stg_amari];

                // Entries whose object is already gone are removed without changing the size.
                if (_item_get_obj[i] != null)
                {
                    _item_get_obj[i].transform.parent = stgFrame.transform.parent;
                    _item_get_obj[i].GetComponent<Item_Manager>().Item_Out();

                    int item_nam = _item_get_obj[i].GetComponent<Item_Manager>().ItemNam;
                    // Size falls by the item's table point; the level is never lowered here.
                    _gensaisu -= Item_Date.Item_Point[item_nam];
                    gen_saize_set();
                }

                _item_get_obj.RemoveAt(i);
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Adds _get_coin (1) both to the static coin total and to the on-screen coin manager.
    /// </summary>
    public void Coin_Get()
    {
        CoinKeisanMangaer.Coin_Set(_get_coin);
        _coinManager.Coin_Set(_get_coin);
    }


    // アイテムの　大きさ　と　アイテム　の情報
    void item_syousai(int nam)
    {
        // Shows the pickup panel: the 2D and 3D views fade in, the model and pop animation play,
        // and name and point size are written, formatted like gen_saize_set but with conversion
        // type 0 and smaller text sizes.
        _getItem.Feed_In_Start();
        _getItem_3D.Feed_In_Start();
        _item3D.Item_Put(nam);

        _item_moveBigSmall.PyoStart();

        _nameText.text = Item_Date.Item_Name[nam];

        int[] pointMoji = KmMCmString.Henkan(Item_Date.Item_Point[nam], 0);

        string myPoint = string.Empty;
        if (pointMoji[0] >= 1)
        {
            myPoint = "<size=22>" + pointMoji[0] + "m</size>" + "<size=20>" + pointMoji[1] + "cm</size>" +
                    "<size=18>" + pointMoji[2] + "mm</size>";
        }
        else if (pointMoji[1] >= 1)
        {
            myPoint = "<size=22>" + pointMoji[1] + "cm</size>" + "<size=20>" + pointMoji[2] + "mm</size>";
        }
        else
        {
            myPoint = "<size=22>" + pointMoji[2] + "mm</size>";
        }

        _pointText.text = myPoint;

        //サウンド済
        int soundkeys = nam % 4;
        // Every pickup plays one sound chosen by id modulo 4 (1 gives SE12, 2 and 3 give SE13, 0
        // gives SE53); the switch below may add a second, item-specific sound.
        switch (soundkeys)
        {
            case 1:
                AudioManager.Instance.PlaySE("SE12");
                break;
            case 2:
                AudioManager.Instance.PlaySE("SE13");
                break;
            case 3:
                AudioManager.Instance.PlaySE("SE13");
                break;
            default:
                AudioManager.Instance.PlaySE("SE53");
                break;
        }

        // Holds the random pick for items with several possible sounds.
        int refIndex;
        //プレファブごとで鳴らすサウンドを放り投げる（一応）
        switch (nam)
        {
            case 148: //時計
                AudioManager.Instance.PlaySE("SE20");
                break;
            case 188://トロフィー
            case 189:
            case 190:
                AudioManager.Instance.PlaySE("SE21");
                break;
            case 204://インジケーター
            case 205:
            case 206:
                AudioManager.Instance.PlaySE("SE22");
                break;
            case 82://標識
            case 83:
                AudioManager.Instance.PlaySE("SE24");
                break;
            case 77://植木
            case 78:
            case 79:
            case 84:
                AudioManager.Instance.PlaySE("SE25");
                break;
            case 80://ランプ
            case 81:
                AudioManager.Instance.PlaySE("SE26");
                break;
            case 216:
                AudioManager.Instance.PlaySE("SE27");
                break;
            case 217:
                AudioManager.Instance.PlaySE("SE23");
                break;
            case 225:
            case 226:
            case 227:
                AudioManager.Instance.PlaySE("SE28");
                break;
            case 230:
            case 231:
            case 232:
                AudioManager.Instance.PlaySE("SE29");
                break;
            case 242://雑誌
            case 243:
            case 245:
                AudioManager.Instance.PlaySE("SE30");
                break;
            case 251://ゲーム
            case 252:
            case 253:
            case 255:
                AudioManager.Instance.PlaySE("SE31");
                break;
            case 228:
                AudioManager.Instance.PlaySE("SE32");
                break;
            case 236:
                AudioManager.Instance.PlaySE("SE33");
                break;
            case 254:
                AudioManager.Instance.PlaySE("SE34");
                break;
            case 250:
                AudioManager.Instance.PlaySE("SE35");
                break;
            case 308://未確認
                AudioManager.Instance.PlaySE("SE50");
                break;
            case 309://植物
                // Integer Range excludes the top, so this yields 0, 1 or 2, one sound each.
                refIndex = Random.Range(0, 3);
                switch (refIndex)
                {
                    case 0:
                        AudioManager.Instance.PlaySE("SE36"); // or
                        break;
                    case 1:
                        AudioManager.Instance.PlaySE("SE37"); // or
                        break;
                    default:
                        AudioManager.Instance.PlaySE("SE38"); // or
                        break;
                }
                break;
            case 310://学習机
                AudioManager.Instance.PlaySE("SE39");
                break;
            case 311://ほうき
                refIndex = Random.Range(0, 4);
                switch (refIndex)
                {
                    case 0:
                        AudioManager.Instance.PlaySE("SE40"); // or
                        break;
                    case 1:
                        AudioManager.Instance.PlaySE("SE41"); // or
                        break;
                    case 2:
                        AudioManager.Instance.PlaySE("SE42"); // or
                        break;
                    default:
                        AudioManager.Instance.PlaySE("SE43"); // or
                        break;
                }
                break;
            case 312://びん大小
                refIndex = Random.Range(0, 2);
                switch (refIndex)
                {
                    case 0:
                        AudioManager.Instance.PlaySE("SE44");
                        break;
                    default:
                        AudioManager.Instance.PlaySE("SE45");
                        break;
                }
                break;
            case 314://バケツ大小
                refIndex = Random.Range(0, 2);
                switch (refIndex)
                {
                    case 0:
                        AudioManager.Instance.PlaySE("SE46");
                        break;
                    default:
                        AudioManager.Instance.PlaySE("SE47");
                        break;
                }
                break;
            case 313://おけ大小
                refIndex = Random.Range(0, 2);
                switch (refIndex)
                {
                    case 0:
                        AudioManager.Instance.PlaySE("SE48");
                        break;
                    default:
                        AudioManager.Instance.PlaySE("SE49");
                        break;
                }
                break;
            default:
                break;
        }
    }




    //----------------------------ステージチェンジ


    void time_chk()
    {
        // Counts down by frame time; the timeout block runs once, because clearing All_move stops
        // Update from calling this again.
        _timeCnt -= Time.deltaTime;

        // if  時間　終了
        if (_timeCnt <= 0f)
        {
            AudioManager.Instance.StopBGM();
            _timeAnimator.SetInteger("Ugoki", 2);

            All_move = false;
            // Paired with Pauser.Resume in Time_Continue.
            Pauser.Pause();
            _timeoutObj.SetActive(true);

            // Final size and level are stored in DateManager before the timeout manager is
            // initialised below.
            DateManager.Katamari_saize = _gensaisu;
            DateManager.Katamari_Saigo_Lv = Katamari_Lv;
            


            BgmManager.Instance.Stop();

            _timeOutMangaer.Syoki();

            _charAnimation.Anime_set(8);
        }


        // The display refresh runs on every call, including the one that reaches zero; the int
        // cast shows a small negative count as 0 and 0.
        time_set();
    }

    /// <summary>
    /// Resumes after a timeout with _time_Continue (20) seconds, clears the warning so it can fire
    /// again under 5 seconds, and restarts with Bgm3.
    /// </summary>
    public void Time_Continue()
    {
        _timeCnt = _time_Continue;
        All_move = true;
        _time_warning = false;
        _timeAnimator.SetInteger("Ugoki", 0);
        BgmManager.Instance.Play("Bgm3");
        time_set();
        _charAnimation.Anime_set(6);

        Pauser.Resume();
    }

    /// <summary>
    /// Lays down _stg_syoki (7) pieces, then makes the chkEnd box of the third piece, where the
    /// ball starts, a solid collider and removes the chkStg box from the first piece.
    /// </summary>
    void stg_set()
    {
        for (int i = 0; i < _stg_syoki; i++)
        {
            stg_put();
        }


        _stg_narabi[2].transform.FindChild("chk/chkEnd").GetComponent<BoxCollider>().isTrigger = false;
        Destroy(_stg_narabi[0].transform.FindChild("chk/chkStg").GetComponent<BoxCollider>());
    }

    // ステージ　進んだら　小出ししていく　
    public void Next_Stg()
    {
        // Appends one piece and destroys the oldest, so each call keeps the number of live pieces
        // at the initial seven.
        stg_put();
        stg_clear();
    }

    /// <summary>
    /// Resets the piece index for a phase change; only the middle phase needs a list, built over
    /// the current group's _naka prefabs, while phases 0 and 2 index their arrays directly.
    /// </summary>
    void stg_list_set()
    {
        _stg_cnt = 0;

        switch (_stg_pre)
        {
            case 1:
                switch (_stg_ichi)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        stg_list_nam_set(Prefab_Stg1_naka.Length);
                        break;

                    default:
                        break;
                }

                break;

            case 2:
                switch (_stg_ichi)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        stg_list_nam_set(Prefab_Stg2_naka.Length);
                        break;

                    default:
                        break;
                }

                break;

            case 3:
                switch (_stg_ichi)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        stg_list_nam_set(Prefab_Stg3_naka.Length);
                        break;

                    default:
                        break;
                }

                break;

            case 4:
                switch (_stg_ichi)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        stg_list_nam_set(Prefab_Stg4_naka.Length);
                        break;

                    default:
                        break;
                }

                break;

            case 5:
                switch (_stg_ichi)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        stg_list_nam_set(Prefab_Stg5_naka.Length);
                        break;

                    default:
                        break;
                }

                break;

            case 6:
                switch (_stg_ichi)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        stg_list_nam_set(Prefab_Stg6_naka.Length);
                        break;

                    default:
                        break;
                }

                break;

            case 7:
                switch (_stg_ichi)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        stg_list_nam_set(Prefab_Stg7_naka.Length);
                        break;

                    default:
                        break;
                }

                break;

            case 8:
                switch (_stg_ichi)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        stg_list_nam_set(Prefab_Stg8_naka.Length);
                        break;

                    default:
                        break;
                }

                break;

            case 9:
                switch (_stg_ichi)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        stg_list_nam_set(Prefab_Stg9_naka.Length);
                        break;

                    default:
                        break;
                }

                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Fills the list with 0 to max_cnt - 1, e.g. {0, 1, 2, 3} for four prefabs, before passing it
    /// to MyFunction.ShuffleIntAry.
    /// </summary>
    void stg_list_nam_set(int max_cnt)
    {
        _stg_list = new int[max_cnt];
        for (int i = 0; i < max_cnt; i++)
        {
            _stg_list[i] = i;
        }

        MyFunction.ShuffleIntAry(_stg_list);
    }

    // ステージ　置いていく
    void stg_put()
    {
        // Picks the next prefab by group (_stg_pre) and phase (_stg_ichi): phase 0 walks _mae in
        // order and then moves to phase 1; phase 1 takes _naka entries through _stg_list and,
        // after a full pass, resets the index and calls ShuffleIntAry again until a level-up sets
        // phase 2; phase 2 walks _ato and then moves to phase 0 of the next group.
        GameObject stg_prefab = null;


        switch (_stg_pre)
        {
            case 1:
                switch (_stg_ichi)
                {
                    case 0:
                        stg_prefab = Prefab_Stg1_mae[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg1_mae.Length <= _stg_cnt)
                        {
                            // E.g. with three opening prefabs, the third call here switches to
                            // phase 1, and stg_list_set builds the list and zeroes _stg_cnt.
                            _stg_ichi = 1;
                            stg_list_set();
                        }

                        break;

                    case 1:
                        stg_prefab = Prefab_Stg1_naka[_stg_list[_stg_cnt]];
                        _stg_cnt++;

                        if (Prefab_Stg1_naka.Length <= _stg_cnt)
                        {
                            _stg_cnt = 0;
                            MyFunction.ShuffleIntAry(_stg_list);
                        }

                        break;

                    case 2:
                        stg_prefab = Prefab_Stg1_ato[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg1_ato.Length <= _stg_cnt)
                        {
                            _stg_ichi = 0;
                            // Group 1 calls stg_list_set here while the other groups zero the
                            // index directly; with phase 0 both only zero _stg_cnt.
                            stg_list_set();
                            _stg_pre++;
                            _stg_cnt = 0;
                        }

                        break;

                    default:
                        stg_prefab = Prefab_Stg1_mae[0];
                        break;
                }

                break;

            case 2:
                switch (_stg_ichi)
                {
                    case 0:
                        stg_prefab = Prefab_Stg2_mae[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg2_mae.Length <= _stg_cnt)
                        {
                            _stg_ichi = 1;
                            stg_list_set();
                        }

                        break;

                    case 1:
                        stg_prefab = Prefab_Stg2_naka[_stg_list[_stg_cnt]];
                        _stg_cnt++;

                        if (Prefab_Stg2_naka.Length <= _stg_cnt)
                        {
                            _stg_cnt = 0;
                            MyFunction.ShuffleIntAry(_stg_list);
                        }

                        break;

                    case 2:
                        stg_prefab = Prefab_Stg2_ato[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg2_ato.Length <= _stg_cnt)
                        {
                            _stg_ichi = 0;
                            _stg_pre++;
                            _stg_cnt = 0;
                        }

                        break;

                    default:
                        stg_prefab = Prefab_Stg2_mae[0];
                        break;
                }

                break;

            case 3:
                switch (_stg_ichi)
                {
                    case 0:
                        stg_prefab = Prefab_Stg3_mae[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg3_mae.Length <= _stg_cnt)
                        {
                            _stg_ichi = 1;
                            stg_list_set();
                        }

                        break;

                    case 1:
                        stg_prefab = Prefab_Stg3_naka[_stg_list[_stg_cnt]];
                        _stg_cnt++;

                        if (Prefab_Stg3_naka.Length <= _stg_cnt)
                        {
                            _stg_cnt = 0;
                            MyFunction.ShuffleIntAry(_stg_list);
                        }

                        break;

                    case 2:
                        stg_prefab = Prefab_Stg3_ato[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg3_ato.Length <= _stg_cnt)
                        {
                            _stg_ichi = 0;
                            _stg_pre++;
                            _stg_cnt = 0;
                        }

                        break;

                    default:
                        stg_prefab = Prefab_Stg3_mae[0];
                        break;
                }

                break;

            case 4:
                switch (_stg_ichi)
                {
                    case 0:
                        stg_prefab = Prefab_Stg4_mae[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg4_mae.Length <= _stg_cnt)
                        {
                            _stg_ichi = 1;
                            stg_list_set();
                        }

                        break;

                    case 1:
                        stg_prefab = Prefab_Stg4_naka[_stg_list[_stg_cnt]];
                        _stg_cnt++;

                        if (Prefab_Stg4_naka.Length <= _stg_cnt)
                        {
                            _stg_cnt = 0;
                            MyFunction.ShuffleIntAry(_stg_list);
                        }

                        break;

                    case 2:
                        stg_prefab = Prefab_Stg4_ato[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg4_ato.Length <= _stg_cnt)
                        {
                            _stg_ichi = 0;
                            _stg_pre++;
                            _stg_cnt = 0;
                        }

                        break;

                    default:
                        stg_prefab = Prefab_Stg4_mae[0];
                        break;
                }

                break;

            case 5:
                switch (_stg_ichi)
                {
                    case 0:
                        stg_prefab = Prefab_Stg5_mae[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg5_mae.Length <= _stg_cnt)
                        {
                            _stg_ichi = 1;
                            stg_list_set();
                        }

                        break;

                    case 1:
                        stg_prefab = Prefab_Stg5_naka[_stg_list[_stg_cnt]];
                        _stg_cnt++;

                        if (Prefab_Stg5_naka.Length <= _stg_cnt)
                        {
                            _stg_cnt = 0;
                            MyFunction.ShuffleIntAry(_stg_list);
                        }

                        break;

                    case 2:
                        stg_prefab = Prefab_Stg5_ato[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg5_ato.Length <= _stg_cnt)
                        {
                            _stg_ichi = 0;
                            _stg_pre++;
                            _stg_cnt = 0;
                        }

                        break;

                    default:
                        stg_prefab = Prefab_Stg5_mae[0];
                        break;
                }

                break;

            case 6:
                switch (_stg_ichi)
                {
                    case 0:
                        stg_prefab = Prefab_Stg6_mae[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg6_mae.Length <= _stg_cnt)
                        {
                            _stg_ichi = 1;
                            stg_list_set();
                        }

                        break;

                    case 1:
                        stg_prefab = Prefab_Stg6_naka[_stg_list[_stg_cnt]];
                        _stg_cnt++;

                        if (Prefab_Stg6_naka.Length <= _stg_cnt)
                        {
                            _stg_cnt = 0;
                            MyFunction.ShuffleIntAry(_stg_list);
                        }

                        break;

                    case 2:
                        stg_prefab = Prefab_Stg6_ato[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg6_ato.Length <= _stg_cnt)
                        {
                            _stg_ichi = 0;
                            _stg_pre++;
                            _stg_cnt = 0;
                        }

                        break;

                    default:
                        stg_prefab = Prefab_Stg6_mae[0];
                        break;
                }

                break;

            case 7:
                switch (_stg_ichi)
                {
                    case 0:
                        stg_prefab = Prefab_Stg7_mae[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg7_mae.Length <= _stg_cnt)
                        {
                            _stg_ichi = 1;
                            stg_list_set();
                        }

                        break;

                    case 1:
                        stg_prefab = Prefab_Stg7_naka[_stg_list[_stg_cnt]];
                        _stg_cnt++;

                        if (Prefab_Stg7_naka.Length <= _stg_cnt)
                        {
                            _stg_cnt = 0;
                            MyFunction.ShuffleIntAry(_stg_list);
                        }

                        break;

                    case 2:
                        stg_prefab = Prefab_Stg7_ato[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg7_ato.Length <= _stg_cnt)
                        {
                            _stg_ichi = 0;
                            _stg_pre++;
                            _stg_cnt = 0;
                        }

                        break;

                    default:
                        stg_prefab = Prefab_Stg7_mae[0];
                        break;
                }

                break;

            case 8:
                switch (_stg_ichi)
                {
                    case 0:
                        stg_prefab = Prefab_Stg8_mae[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg8_mae.Length <= _stg_cnt)
                        {
                            _stg_ichi = 1;
                            stg_list_set();
                        }

                        break;

                    case 1:
                        stg_prefab = Prefab_Stg8_naka[_stg_list[_stg_cnt]];
                        _stg_cnt++;

                        if (Prefab_Stg8_naka.Length <= _stg_cnt)
                        {
                            _stg_cnt = 0;
                            MyFunction.ShuffleIntAry(_stg_list);
                        }

                        break;

                    case 2:
                        stg_prefab = Prefab_Stg8_ato[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg8_ato.Length <= _stg_cnt)
                        {
                            _stg_ichi = 0;
                            _stg_pre++;
                            _stg_cnt = 0;
                        }

                        break;

                    default:
                        stg_prefab = Prefab_Stg8_mae[0];
                        break;
                }

                break;

            // Group 9 has no phase 2 branch; after its opening pieces it only cycles middle pieces
            // and never advances to another group.
            case 9:
                switch (_stg_ichi)
                {
                    case 0:
                        stg_prefab = Prefab_Stg9_mae[_stg_cnt];
                        _stg_cnt++;

                        if (Prefab_Stg9_mae.Length <= _stg_cnt)
                        {
                            _stg_ichi = 1;
                            stg_list_set();
                        }

                        break;

                    case 1:
                        stg_prefab = Prefab_Stg9_naka[_stg_list[_stg_cnt]];
                        _stg_cnt++;

                        if (Prefab_Stg9_naka.Length <= _stg_cnt)
                        {
                            _stg_cnt = 0;
                            MyFunction.ShuffleIntAry(_stg_list);
                        }

                        break;

                    default:
                        stg_prefab = Prefab_Stg9_mae[0];

                        break;
                }

                break;

            // Any group outside 1 to 9 falls back to the first opening piece of group 1.
            default:
                stg_prefab = Prefab_Stg1_mae[0];
                break;
        }


        // Spawned at the origin and parented under _stg_All; its final local position is set
        // below.
        GameObject stg = Instantiate(stg_prefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        stg.transform.parent = _stg_All.transform;

        _stg_narabi.Add(stg);
        // _next_cnt equals the number of pieces placed before this call, so after the Add it
        // indexes the new piece; its length is the z size of the world bounds of its chkSize mesh.
        _stg_size.Add(_stg_narabi[_next_cnt].transform.FindChild("chk/chkSize").GetComponent<MeshRenderer>()
            .bounds.size.z);


        if (_next_cnt == 0)
        {
            stg.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            int amari = _next_cnt - 1;
            // Each piece abuts the previous one at the previous z plus half of each length, e.g.
            // previous at z 10 with length 20 and a new length of 30 gives 10 + 10 + 15 = 35.
            float pointZ = _stg_narabi[amari].transform.localPosition.z + _stg_size[amari] / 2 + _stg_size[_next_cnt] / 2;

            stg.transform.localPosition = new Vector3(0, 0, pointZ);
        }

        _next_cnt++;
    }

    /// <summary>
    /// Destroys the oldest live piece and nulls its slot rather than removing it, keeping indices
    /// aligned with _next_cnt and _stg_size.
    /// </summary>
    void stg_clear()
    {
        Destroy(_stg_narabi[_destroy_stg_cnt]);
        _stg_narabi[_destroy_stg_cnt] = null;
        _destroy_stg_cnt++;
        int end_chk = _destroy_stg_cnt + 1;
        // Makes the chkEnd box of the piece two after the destroyed one solid: the first call
        // destroys piece 0 and sets piece 2, which stg_set already set, and the second destroys
        // piece 1 and sets piece 3.
        _stg_narabi[end_chk].transform.FindChild("chk/chkEnd").GetComponent<BoxCollider>().isTrigger = false;
    }

    /// <summary>
    /// Returns the world position of the second newest piece, or zero if that slot has been
    /// cleared; needs at least two placed pieces.
    /// </summary>
    public Vector3 Stg_Transform()
    {
        int mae = _next_cnt - 2;
        Vector3 transVec = Vector3.zero;
        if (_stg_narabi[mae] != null)
            transVec = _stg_narabi[mae].transform.position;

        return transVec;
    }

    /// <summary>
    /// ハイスコアなったか
    /// </summary>
    public bool BestScore_Chk()
    {
        // Only a strictly larger size replaces the saved best score; a tie returns false.
        bool chk = false;

        if (_gensaisu > DateManager.Best_Score)
        {
            DateManager.Best_Score = _gensaisu;
            chk = true;
        }

        return chk;
    }

    // 目的の物の大きさ
    public int Get_mokuhyou()
    {
        return _mokuhyou;
    }

    // 現在の大きさ
    public int Get_gensaisu()
    {
        return _gensaisu;
    }
}
