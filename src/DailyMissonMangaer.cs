/*
 * Runs a once-a-day request. After the player owns enough characters and has cleared enough
 * stages, it picks a random cleared stage and an owned character, keeps them in
 * DateManager.Stg_Misson, and shows a button with a countdown to the next local midnight. On scene
 * start time_chk decides which state applies. Update keeps the countdown text current and slides
 * the button out when the deadline passes, and a new request is drawn once that slide ends. The
 * deadline survives restarts through PlayerPrefs, and the reward is paid to both coin holders.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class DailyMissonMangaer : MonoBehaviour
{
    /// <summary>
    /// Two anchor points for the request button: element 0 is its shown position and element 1 its
    /// hidden one. btn_in_out moves it along a path between them.
    /// </summary>
    [SerializeField] private GameObject[] _targetObj;
    [SerializeField] private GameObject _toumei;
    [SerializeField] private CoinManager _coinManager;
    [SerializeField] private GameObject _btn_Misson;
    [SerializeField] private Text _nokoriTime;
    [SerializeField] private GameObject _dailyMisson;
    [SerializeField] private Text _rikuestText;
    [SerializeField] private GameObject _dailyMisson_get;
    [SerializeField] private Text _coingetText;

    /// <summary>
    /// Deadline of the current request, saved and reloaded as DateTime.ToBinary text under
    /// "MissonTime".
    /// </summary>
    private DateTime _end_Time;
    /// <summary>
    /// True while the countdown runs and the button is shown.
    /// </summary>
    private bool _misson_move;
    /// <summary>
    /// True while the button is sliding out. It blocks Btn_misson and holds back a new draw in
    /// time_cnt_up until CompleteHandler_Out clears it.
    /// </summary>
    private bool _btn_move_chk;
    private int _stg_serect;
    private int _char_serect;
    /// <summary>
    /// Unlock thresholds: at least this many owned characters, and a highest cleared stage index of
    /// at least _stg_clear_small.
    /// </summary>
    private int _char_get_small = 4;
    private int _stg_clear_small = 3;
    private int _coin_get = 25;

    private void Start()
    {
        // Both panels start closed and the button starts at its hidden anchor, so only time_chk or
        // misson_set brings it into view.
        _dailyMisson_get.SetActive(false);
        _dailyMisson.SetActive(false);
        _btn_Misson.transform.position = _targetObj[1].transform.position;
        date_load();
        time_chk();
    }

    private void date_load()
    {
        // 記録日時が存在しない場合は現在時刻を返す
        var now_time = DateTime.Now.ToBinary().ToString();
        // With no saved value the default is the current time, so the deadline has already passed
        // when time_chk compares it. A fresh request is then drawn if the request is unlocked.
        var dt = PlayerPrefs.GetString("MissonTime", now_time);
        _end_Time = DateTime.FromBinary(Convert.ToInt64(dt));
    }

    private void date_save()
    {
        PlayerPrefs.SetString("MissonTime", _end_Time.ToBinary().ToString());
    }

    private void time_chk()
    {
        // Branches follow the Stg_Misson flags in this order. Element 4 at 1 means a reward is
        // waiting. Element 3 at 1 hides the button until the deadline passes. Element 0 at 0 means
        // the request is still locked. Otherwise a saved request is resumed or replaced.
        if (DateManager.Stg_Misson[4] == 1)
        {
            _char_serect = DateManager.Stg_Misson[2];
            _coingetText.text = "<size=40><color=#00bfff>" + Item_Date.Char_Name[_char_serect] + "</color></size>モ、ナカナカヤルジャナイ。";
            _dailyMisson_get.SetActive(true);
            _btn_Misson.SetActive(false);
        }
        else if (DateManager.Stg_Misson[3] == 1)
        {
            // Seconds left, which become negative once the saved midnight has passed.
            var nokori = _end_Time.Subtract(DateTime.Now).TotalSeconds;
            if (nokori < 0)
            {
                misson_set();
            }
            else
            {
                _btn_Misson.SetActive(false);
            }
        }
        else if (DateManager.Stg_Misson[0] == 0)
        {
            // Example: owning characters 1, 2, 5 and 7 gives a count of 4, and a highest cleared
            // stage of 3 meets both thresholds, so the request unlocks.
            var get = char_get();
            var clear = stg_clear();
            if (get.Count >= _char_get_small && clear >= _stg_clear_small)
            {
                DateManager.Stg_Misson[0] = 1;
                misson_set();
            }
            else
            {
                _btn_Misson.SetActive(false);
            }
        }
        else
        {
            var nokori = _end_Time.Subtract(DateTime.Now).TotalSeconds;
            if (nokori < 0)
            {
                misson_set();
            }
            else
            {
                // The deadline is still ahead, so the saved stage and character are restored and
                // the button is placed directly at its shown anchor without sliding.
                _stg_serect = DateManager.Stg_Misson[1];
                _char_serect = DateManager.Stg_Misson[2];
                _misson_move = true;
                _btn_Misson.transform.position = _targetObj[0].transform.position;
            }
        }
    }

    private void btn_in_out(int nam)
    {
        // Two-point path for iTween. Case 0 slides the button in from the hidden anchor to the
        // shown one, and case 1 slides it out; each takes 1 second at constant speed.
        var path = new Vector3[2];
        switch (nam)
        {
            case 0:
                path[0] = _targetObj[1].transform.position;
                path[1] = _targetObj[0].transform.position;

                // The oncomplete handler is named by a string, so renaming CompleteHandler_In or
                // CompleteHandler_Out stops the call without any compile error.
                iTween.MoveTo(
                    _btn_Misson,
                    iTween.Hash(
                        "path", path,
                        "time", 1f,
                        "easetype", "linear",
                        "oncomplete", "CompleteHandler_In"
                    )
                );
                break;
            case 1:
                path[0] = _targetObj[0].transform.position;
                path[1] = _targetObj[1].transform.position;

                iTween.MoveTo(
                    _btn_Misson,
                    iTween.Hash(
                        "path", path,
                        "time", 1f,
                        "easetype", "linear",
                        "oncomplete", "CompleteHandler_Out"
                    )
                );
                break;
            default:
                break;
        }
    }
    /// <remarks>
    /// INアニメ終了時のコールバックメソッド
    /// </remarks>
    public void CompleteHandler_In()
    {
    }
    /// <remarks>
    /// OUTアニメ終了時のコールバックメソッド
    /// </remarks>
    public void CompleteHandler_Out()
    {
        _btn_move_chk = false;
    }

    /// <summary>
    /// Returns the indexes, from 1 up, of characters whose Char_Get value is at least 1. Index 0 is
    /// skipped.
    /// </summary>
    private System.Collections.Generic.List<int> char_get()
    {
        var charget = new System.Collections.Generic.List<int>();
        for (int i = 1; i < DateManager.Char_Get.Length; i++)
        {
            if (DateManager.Char_Get[i] >= 1)
            {
                charget.Add(i);
            }
        }
        return charget;

    }

    /// <summary>
    /// Returns the highest stage index whose Stg_Clear value is 2, not a count. Example: values {x,
    /// 2, 2, 1, 2} give 4; with no match it returns 0.
    /// </summary>
    private int stg_clear()
    {
        var clear = 0;
        for (int i = 1; i < DateManager.Stg_Clear.Length; i++)
        {
            if (DateManager.Stg_Clear[i] == 2)
            {
                clear = i;
            }
        }
        return clear;
    }

    private void misson_set()
    {
        // Random.Range with ints excludes the upper bound, so adding 1 lets the pick reach the
        // highest cleared stage. With stg_clear() at 4, the stage is 1 to 4.
        var stg_max = stg_clear() + 1;
        _stg_serect = UnityEngine.Random.Range(1, stg_max);
        var char_list = char_get();
        var nam = UnityEngine.Random.Range(0, char_list.Count);
        _char_serect = char_list[nam];

        DateManager.Stg_Misson[1] = _stg_serect;
        DateManager.Stg_Misson[2] = _char_serect;
        DateManager.Stg_Misson[3] = 0;
        DateManager.Stg_Misson[4] = 0;
        _misson_move = true;

        // The deadline is the next local midnight: at 15:20 it becomes 00:00 of the following day,
        // so a request lasts anywhere from seconds to a full day.
        var dt = DateTime.Now;
        dt = dt.AddDays(1);
        _end_Time = new DateTime(
            dt.Year, // 年
            dt.Month, // 月
            dt.Day, // 日
            0, // 時
            0, // 分
            0, // 秒
            DateTimeKind.Local // 現地時間
        );

        date_save();
        // The button is reset to the hidden anchor and slid in. _btn_move_chk is cleared so
        // Btn_misson works at once.
        _btn_move_chk = false;
        _btn_Misson.SetActive(true);
        _btn_Misson.transform.position = _targetObj[1].transform.position;
        btn_in_out(0);
    }
    void Update()
    {
        time_cnt_up();
    }


    private void time_cnt_up()
    {
        if (_misson_move)
        {
            // TimeSpan components are used, so a deadline less than a day ahead reads as hours 0
            // to 23.
            var hour = MyFunction.Suuji2(_end_Time.Subtract(DateTime.Now).Hours);
            var minute = MyFunction.Suuji2(_end_Time.Subtract(DateTime.Now).Minutes);
            var second = MyFunction.Suuji2(_end_Time.Subtract(DateTime.Now).Seconds);
            if (_end_Time.Subtract(DateTime.Now).TotalSeconds < 0)
            {
                // While the request panel is open the slide-out waits. The text keeps updating and
                // this check repeats each frame until the panel closes.
                if (!_dailyMisson.activeInHierarchy)
                {
                    _misson_move = false;
                    _btn_move_chk = true;
                    btn_in_out(1);
                }
                second = "00";
            }
            _nokoriTime.text = "あと" + hour + ":" + minute + ":" + second;
        }
        else if (!_btn_move_chk)
        {
            if (DateManager.Stg_Misson[0] == 1)
            {
                if (_end_Time.Subtract(DateTime.Now).TotalSeconds < 0)
                {
                    _btn_Misson.SetActive(true);
                    misson_set();
                }
            }
        }
    }


    public void Btn_misson()
    {
        if (!_btn_move_chk)
        {
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
            // The request text shows the character name, the stage number and the _coin_get
            // reward.
            _rikuestText.text = "王様、見タイノネ。\n<size=35><color=#00bfff>" + Item_Date.Char_Name[_char_serect] + "</color></size>ガ<size=35><color=#00ff7f>Stage" + _stg_serect.ToString() + "</color></size>デ、立派ナ塊作ルトコ。\n今日中ニ見レタラ、王様ゴ機嫌ニナッテ\n<size=35><color=yellow>" + _coin_get + "コイン</color></size>アゲチャオウト思ウネ。";
            _dailyMisson.SetActive(true);
        }
    }

    public void Btn_Tyousen()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        _toumei.SetActive(true);
        // The chosen character and stage are handed over through DateManager before switching to
        // screen 2.
        DateManager.Char_Serect = _char_serect;
        DateManager.Stg_Serect = _stg_serect;
        DateManager.ScreenChange(2);
    }

    public void Btn_exit()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        _dailyMisson.SetActive(false);
    }


    public void Btn_coin_get()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        // The reward goes to both coin holders, then element 4 is cleared so the reward panel does
        // not return on the next scene start. If element 0 is 1, the button stays hidden until the
        // deadline passes and Update draws the next request.
        _coinManager.Coin_Set(_coin_get);
        CoinKeisanMangaer.Coin_Set(_coin_get);
        DateManager.Stg_Misson[4] = 0;
        _dailyMisson_get.SetActive(false);
    }

}
