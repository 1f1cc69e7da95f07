/*
 * Builds a screen of stage objects. Start shows only the reached stages, picks the text for
 * _ousama_text, shows the best score and opens _kuti_animator for 2 s. One second later, new_set
 * either plays the reveal of a newly reached stage, stored 1-based in DateManager.New_Wakusei, or
 * starts background music. Btn_Modoru starts _uchu_Roket, shows _toumei and changes to screen 4
 * after 1 s.
 */
using UnityEngine;
using UnityEngine.UI;
public class Uchu_Mangaer : MonoBehaviour {

    [SerializeField] Uchu_Roket _uchu_Roket;
    [SerializeField] GameObject _toumei;
    [SerializeField] GameObject[] _stg_Obj;
    [SerializeField] MoveBigSmall[] _bigSmall;
    [SerializeField] GameObject _ousamaGloop;
    [SerializeField] Text _ousama_text;
    [SerializeField] Animator _kuti_animator;
    [SerializeField] Text _best_text;
    // Use this for initialization
    void Start () {
        _toumei.SetActive(false);
        stg_set();
        ousama_start();
        best_score();
        Invoke("new_set",1.0f);
    }
    /// <summary>
    /// Splits the best score through KmMCmString into three parts labelled m, cm and mm. It shows
    /// them from the largest nonzero part down, with smaller units in smaller rich-text sizes; for
    /// example, {1,20,5} shows 1m20cm5mm, {0,3,4} shows 3cm4mm and {0,0,7} shows 7mm.
    /// </summary>
    void best_score()
    { 
        //bestscore(int)を分解
        int bestLv = KmMCmString.Katamari_StgLv(DateManager.Best_Score);
        int[] thisSaizu = KmMCmString.Henkan(DateManager.Best_Score, bestLv);
        string saizu;
        if (thisSaizu[0] >= 1)
        {
            saizu = "<size=20>" + thisSaizu[0].ToString() + "m</size><size=18>" + thisSaizu[1].ToString() + "cm</size><size=16>" + thisSaizu[2].ToString() + "mm</size>";
        }
        else if (thisSaizu[1] >= 1)
        {
            saizu = "<size=20>" + thisSaizu[1].ToString() + "cm</size><size=18>" + thisSaizu[2].ToString() + "mm</size>";
        }
        else
        {
            saizu = "<size=20>" + thisSaizu[2].ToString() + "mm</size>";
        }
        _best_text.text = saizu;
    }
    void ousama_start()
    {
        _ousamaGloop.SetActive(true);
        _kuti_animator.SetInteger("Ugoki", 1);
        Invoke("kuti_close",2f);
    }
    void new_set()
    {
        // The new-stage case plays only its sound here; music starts in this method only when no
        // stage is new.
        if (DateManager.New_Wakusei != 0)
        {
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE64");
            Invoke("wakusei_tanjyou", 0.2f);
        }
        else
        {
            BgmManager.Instance.Play("Bgm2");
        }
        
    }
    /// <summary>
    /// Runs 0.2 s after the sound in new_set. stg_set hid this stage, so this step reveals it and
    /// pulses its MoveBigSmall. Resetting New_Wakusei to 0 keeps the reveal from running again on a
    /// later visit.
    /// </summary>
    void wakusei_tanjyou()
    {
        int wakusei = DateManager.New_Wakusei - 1;
        if (wakusei < DateManager.Lv_Max)
        {
            _stg_Obj[wakusei].SetActive(true);
        }
        _bigSmall[wakusei].PyoStart();
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE19");
        DateManager.New_Wakusei = 0;
    }
    void stg_set()
    {
        // Stage number i+1 is hidden when it is above Katamari_Date[3]; for example, a value of 2
        // keeps indices 0 and 1 and hides the rest.
        for(int i= 0; i < DateManager.Stg_Max;i++)
        {
            int wakusei = i + 1;
            if (wakusei > DateManager.Katamari_Date[3])
            {
                _stg_Obj[i].SetActive(false); 
            }
        }
        // A newly reached stage is hidden too, so that the delayed reveal in wakusei_tanjyou can
        // show it. This is why stg_set must run before new_set.
        if (DateManager.New_Wakusei != 0)
        {
            int wakusei = DateManager.New_Wakusei - 1;
            if (wakusei < DateManager.Stg_Max)
            {
                _stg_Obj[wakusei].SetActive(false);
            }
            // New_Wakusei equal to Lv_Max+1 selects a fixed message. Any other value names the
            // Mokuhyou_Wakusei entry at Katamari_Date[3], in red.
            if (DateManager.Lv_Max +1 == DateManager.New_Wakusei)
            {
                _ousama_text.text = "ベストスコア達成デキタジャナイ";
            }
            else
            {
                _ousama_text.text = "素敵ナ";
                _ousama_text.text += "<color=red>" + Item_Date.Mokuhyou_Wakusei[DateManager.Katamari_Date[3]] + "</color>";
                _ousama_text.text += "デキタジャナイ";
            }
            
        }
        else if (DateManager.Katamari_Date[3] == DateManager.Stg_Max)
        {
            // Once every stage is reached, the message depends on whether every Char_Get entry
            // below Char_Max is nonzero.
            bool chk = true;
            for(int i = 0;i< DateManager.Char_Max;i++)
            {
                if (DateManager.Char_Get[i] == 0)
                {
                    chk = false;
                    break;
                }
            }
            if (!chk)
            {
                _ousama_text.text = "全員ノ<color=blue>イトコ</color>モウ会エタ？";
            }
            else
            {
                _ousama_text.text = "サスガ王様ノ息子ダネ！";
            }
        }
        else
        {
            // Otherwise the message names the next target, the entry one past Katamari_Date[3], in
            // yellow.
            int next = DateManager.Katamari_Date[3] + 1;
            _ousama_text.text = "次ハ";
            _ousama_text.text += "<color=yellow>" + Item_Date.Mokuhyou_Wakusei[next] + "</color>";
            _ousama_text.text += "ヲツクッテヨ";
        }
    }
    void kuti_close()
    {
        _kuti_animator.SetInteger("Ugoki", 0);
    }

    public void Btn_Modoru()
    {

        _uchu_Roket.Roket_Up_Start();
        Invoke("gamen_uchu",1f);
        _toumei.SetActive(true);

    }
    void  gamen_uchu()
    {

        DateManager.ScreenChange(4);
    }
}
