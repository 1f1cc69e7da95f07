/*
 * Sells two upgrades on the stage select screen: the level in Katamari_Date[0] and the one in
 * Katamari_Date[1]. Each next level's price comes from Item_Date.LvUp_Katamari or LvUp_Time,
 * indexed by the current level. The set methods compare that price with DateManager.Item_Coin to
 * drive a notice mark, the price text and a level sprite. A button opens either a confirm panel or
 * a not-enough-coins panel. Confirming deducts the price from both coin holders, raises the level,
 * spins the planet for 1.5 seconds and refreshes both displays.
 */
using UnityEngine;
using UnityEngine.UI;

public class LvUpMangaer : MonoBehaviour
{
    [SerializeField] private Stg_Serect_Mangaer _stg_Serect_Mangaer;
    /// <summary>
    /// Level digit sprites: level n uses element n - 1, so levels start at 1 and the array needs an
    /// entry for every level up to Lv_Max.
    /// </summary>
    [SerializeField] private Sprite[] _namber;
    [SerializeField] private GameObject _katamariObj;
    [SerializeField] private GameObject _timeObj;
    [SerializeField] private GameObject _katamariBikuri;
    [SerializeField] private GameObject _timeBikuri;
    [SerializeField] private Image _katamariLVImage;
    [SerializeField] private Image _timeLVImage;
    [SerializeField] private Text _katamri_text;
    [SerializeField] private Text _time_text;
    [SerializeField] private GameObject _lvUpGamen;
    [SerializeField] private GameObject _katamari_kakaku;
    [SerializeField] private GameObject _time_kakaku;
    [SerializeField] private Text _lvUp_setumei;
    [SerializeField] private Text _lvUp_btn;
    [SerializeField] private GameObject _okanenai_Gamen;
    [SerializeField] private Text _okanenai_setumei;
    [SerializeField] private GameObject _katamari3D;
    [SerializeField] private CoinManager _coinManager;
    [SerializeField] private Tutorial_Mangaer _tutorial_Mangaer;
    /// <summary>
    /// True when the next level is affordable, set by katamari_set and time_set. The buttons read
    /// these flags right after refreshing them.
    /// </summary>
    private bool _katamariChk;
    private bool _timeChk;
    /// <summary>
    /// Which upgrade the confirm panel belongs to, 0 or 1; lv_up also uses it as the Katamari_Date
    /// index to raise.
    /// </summary>
    private int _serect_nam;
    // Start is called before the first frame update
    void Start()
    {
        katamari_set();
        time_set();
        _lvUpGamen.SetActive(false);
        _okanenai_Gamen.SetActive(false);
    }

    void katamari_set()
    {
        // At Lv_Max the price and notice mark are hidden and the price table is not read.
        if (DateManager.Katamari_Date[0] >= DateManager.Lv_Max)
        {
            _katamariBikuri.SetActive(false);
            _katamari_kakaku.SetActive(false);
        }
        else
        {
            // The next level's price is read at the current level's index. Example: at level 3
            // with LvUp_Katamari[3] of 500, a balance of 500 or more sets the flag.
            if (Item_Date.LvUp_Katamari[DateManager.Katamari_Date[0]] <= DateManager.Item_Coin)
            {
                _katamariChk = true;
            }
            else
            {
                _katamariChk = false;
            }
            _katamariBikuri.SetActive(_katamariChk);
            // MyFunction.Comma formats the price, and DateManager.Coin_tuuka is appended after it.
            var cost = MyFunction.Comma(Item_Date.LvUp_Katamari[DateManager.Katamari_Date[0]]);
            _katamri_text.text = cost + DateManager.Coin_tuuka;
        }
        // The level sprite is updated in both branches, including at Lv_Max.
        var nam = DateManager.Katamari_Date[0] - 1;
        _katamariLVImage.sprite = _namber[nam];

    }

    void time_set()
    {
        if (DateManager.Katamari_Date[1] >= DateManager.Lv_Max)
        {
            _timeBikuri.SetActive(false);
            _time_kakaku.SetActive(false);
        }
        else
        {
            if (Item_Date.LvUp_Time[DateManager.Katamari_Date[1]] <= DateManager.Item_Coin)
            {
                _timeChk = true;
            }
            else
            {
                _timeChk = false;
            }
            _timeBikuri.SetActive(_timeChk);
            var cost = MyFunction.Comma(Item_Date.LvUp_Time[DateManager.Katamari_Date[1]]);
            _time_text.text = cost + DateManager.Coin_tuuka;
        }
        var nam = DateManager.Katamari_Date[1] - 1;
        _timeLVImage.sprite = _namber[nam];

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Public refresh used after any coin change, such as the ad reward or a purchase.
    /// </summary>
    public void Coin_Get_Riset()
    {
        katamari_set();
        time_set();
    }

    public void Btn_Katamari()
    {
        // Hides tutorial arrow 2 if that step is current, before any other check.
        _tutorial_Mangaer.Yajirushi_Kieru(2);
        // The flag is recomputed first, so any balance change since the last refresh is taken into
        // account.
        katamari_set();
        // At Lv_Max the tap does nothing further, not even play the sound.
        if (DateManager.Katamari_Date[0] < DateManager.Lv_Max)
        {
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
            if (_katamariChk)
            {
                _lvUpGamen.SetActive(true);
                _lvUp_setumei.text = "塊が大きくなる速度が早くなるわよ。\nレベルアップしてみる？";
                var cost = MyFunction.Comma(Item_Date.LvUp_Katamari[DateManager.Katamari_Date[0]]);
                _lvUp_btn.text = cost + DateManager.Coin_tuuka + "で、レベルアップ！";
                _serect_nam = 0;
            }
            else
            {
                okanenai_set();
            }
        }
    }

    public void Btn_Time()
    {
        _tutorial_Mangaer.Yajirushi_Kieru(3);
        time_set();
        if (DateManager.Katamari_Date[1] < DateManager.Lv_Max)
        {
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
            if (_timeChk)
            {
                _lvUpGamen.SetActive(true);
                _lvUp_setumei.text = "制限時間が長くなるわよ。\nレベルアップしてみる？";
                var cost = MyFunction.Comma(Item_Date.LvUp_Time[DateManager.Katamari_Date[1]]);
                _lvUp_btn.text = cost + DateManager.Coin_tuuka + "で、レベルアップ！";
                _serect_nam = 1;
            }
            else
            {
                okanenai_set();
            }
        }
    }

    private void okanenai_set()
    {
        _okanenai_Gamen.SetActive(true);
        _okanenai_setumei.text = "あら、コインが足りないみたい…。\n空に気球が飛んでるなら見てみたらどうかしら。";
    }

    private void lv_up()
    {
        // The price is read before the level is raised, so the player pays for the level being
        // entered. Example: from level 3 the cost is table element 3, and the level becomes 4.
        int nedan = 0;
        switch (_serect_nam)
        {
            case 0:
                nedan = Item_Date.LvUp_Katamari[DateManager.Katamari_Date[0]];
                break;
            case 1:
                nedan = Item_Date.LvUp_Time[DateManager.Katamari_Date[1]];
                break;
            default:
                break;
        }
        // The negative amount subtracts the price, and both coin holders get the same change.
        CoinKeisanMangaer.Coin_Set(-nedan);
        _coinManager.Coin_Set(-nedan);
        DateManager.Katamari_Date[_serect_nam]++;
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE8");
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE5");
        _stg_Serect_Mangaer.Katamari_Kaiten(true);
        // kaiten_stop runs by name after 1.5 seconds to stop the spin and reset the animation.
        Invoke("kaiten_stop", 1.5f);
        // Refreshing after the increment shows the new level and either the next price or, at
        // Lv_Max, no price.
        Coin_Get_Riset();
    }

    private void kaiten_stop()
    {
        _stg_Serect_Mangaer.Katamari_Kaiten(false);
    }

    public void Btn_Lv_Ok()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        lv_up();
        // lv_up runs before the panel closes.
        _lvUpGamen.SetActive(false);
    }

    public void Btn_Lv_Ng()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        _lvUpGamen.SetActive(false);
    }

    public void Btn_okanenai_Exit()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        _okanenai_Gamen.SetActive(false);
    }

}
