/*
 * Shows at most one tutorial message per scene start and unlocks buttons as steps are seen.
 * DateManager.Tutorial holds one flag per step: 0 for unseen and 1 for seen. syoki_set checks only
 * the first unseen step and, if its progress condition holds, marks it seen and shows its text.
 * btn_set shows the buttons of seen steps 1 to 5. After the panel closes an arrow points at the
 * step's button, and that button hides the arrow through Yajirushi_Kieru when pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial_Mangaer : MonoBehaviour
{
    [SerializeField] private GameObject _tutorial_Gamen;
    [SerializeField] private Text _text;
    [SerializeField] private GameObject _yajirushi;
    /// <summary>
    /// Arrow positions by step index; steps beyond its length get no arrow.
    /// </summary>
    [SerializeField] private Vector2[] _za;
    [SerializeField] private GameObject _roket;
    [SerializeField] private GameObject _katamariLV;
    [SerializeField] private GameObject _timeLV;
    [SerializeField] private GameObject _gatya;
    [SerializeField] private GameObject _itoko;
    /// <summary>
    /// Index of the first unseen step found by syoki_set, kept even when that step's condition
    /// failed. Btn_tyutoOK and Yajirushi_Kieru read it.
    /// </summary>
    private int _tyutoNam;
    /// <summary>
    /// One message per step index, so Tutorial must not be longer than this array.
    /// </summary>
    private string[] _setumei =
    {
        "こんにちわ王子。私は王妃よ。\n\nまずは惑星をつくるために<color=#ff0000>STARTボタン</color>を押して地球で塊を転がしてね。",
        "素敵な惑星ができたわね。\n\n塊のサイズが<color=#ff0000>小さいうちは巻き込めないもの</color>があるから注意してね。\nあら？よく見ると<color=#0000ff>動いてるもの</color>は巻き込めるみたい。",
        "塊を転がすのには慣れてきたかしら？\n\n惑星を作るのが難しくなってきたら、<color=#ff0000>塊LV</color>をあげるといいわよ。\nレベルが上がると塊が大きくなる速度があがるわよ。",
        "素敵な惑星作ってるかしら？\n\n塊を転がす時間が足りないと感じたら<color=#ff0000>時間LV</color>をあげると、制限時間がのびるわよ。",
        "そういえばイトコたちもきてるのよ。\n\n地球で流行っている<color=#ff0000>ガチャ</color>というので出てくるらしいわ。\nひいてみたらどうかしら？",
        "イトコたちにはもうあえたかしら？\n\nガチャで出現したイトコたちも塊を転がすことができるわよ。",
        "説明はこれでおわりよ。\n\nそれでは素敵な塊で惑星を作ってね。"
    };

    private void Start()
    {
        _yajirushi.SetActive(false);
        _tutorial_Gamen.SetActive(false);
        syoki_set();
        btn_set();
    }

    private void btn_set()
    {
        // All five buttons are hidden first, so only seen steps bring theirs back.
        _roket.SetActive(false);
        _katamariLV.SetActive(false);
        _timeLV.SetActive(false);
        _gatya.SetActive(false);
        _itoko.SetActive(false);
        // Steps 0 and 6 have no button.
        for (int i = 0; i < DateManager.Tutorial.Length; i++)
        {
            if (DateManager.Tutorial[i] == 1)
            {
                switch (i)
                {
                    case 1:
                        _roket.SetActive(true);
                        break;
                    case 2:
                        _katamariLV.SetActive(true);
                        break;
                    case 3:
                        _timeLV.SetActive(true);
                        break;
                    case 4:
                        _gatya.SetActive(true);
                        break;
                    case 5:
                        _itoko.SetActive(true);
                        break;
                    default:
                        break;
                }
            }
        }
    }
    private void syoki_set()
    {
        for (int i = 0; i < DateManager.Tutorial.Length; i++)
        {
            // Only the first unseen step is checked. The break below ends the loop whether or not
            // that step was shown, so steps always appear in order.
            if (DateManager.Tutorial[i] == 0)
            {
                var chk = true;
                _tyutoNam = i;
                switch (_tyutoNam)
                {
                    case 1:
                        // Step 1 waits until Katamari_Date[3] is nonzero.
                        if (DateManager.Katamari_Date[3] == 0)
                        {
                            chk = false;
                        }
                        break;
                    case 2:
                        // Step 2 needs enough coins for the next level of Katamari_Date[0].
                        // Example: 300 coins against a price of 200 shows it.
                        if (DateManager.Item_Coin < Item_Date.LvUp_Katamari[DateManager.Katamari_Date[0]])
                        {
                            chk = false;
                        }
                        break;
                    case 3:
                        // Step 3 needs Katamari_Date[0] of at least 2 and enough coins for the
                        // next level of Katamari_Date[1].
                        if (DateManager.Katamari_Date[0] >= 2 && DateManager.Item_Coin >= Item_Date.LvUp_Time[DateManager.Katamari_Date[1]])
                        {
                        }
                        else
                        {
                            chk = false;
                        }
                        break;
                    case 4:
                        // Step 4 needs enough coins for one gacha and Katamari_Date[1] of at least
                        // 1.
                        if (DateManager.Item_Coin >= DateManager.Gacha_Nedan && DateManager.Katamari_Date[1] >= 1)
                        {
                        }
                        else
                        {
                            chk = false;
                        }
                        break;
                    // Step 5, step 0 and any other index have no condition.
                    case 5:
                        break;
                    default:
                        break;
                }
                if (chk)
                {
                    _tutorial_Gamen.SetActive(true);
                    // The step is marked seen in DateManager as soon as it is shown.
                    DateManager.Tutorial[_tyutoNam] = 1;
                    _text.text = _setumei[_tyutoNam];
                }
                break;
            }
        }
    }

    public void Btn_tyutoOK()
    {
        _tutorial_Gamen.SetActive(false);
        if (_tyutoNam < _za.Length)
        {
            _yajirushi.transform.localPosition = _za[_tyutoNam];
            _yajirushi.SetActive(true);
        }
        // Refreshed here so the button for the step just shown appears once the panel closes.
        btn_set();

    }

    public void Yajirushi_Kieru(int nam)
    {
        // Each button passes its own step number, so only the button the arrow points at can hide
        // it.
        if (_tyutoNam == nam)
        {
            _yajirushi.SetActive(false);
        }
    }


}
