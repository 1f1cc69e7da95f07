/*
 * Offers coins for watching a video ad. Btn_Kikyu opens the prompt, and Btn_Yes closes it and asks
 * the AdfuriMoveManger found by the "Ad" tag to play, passing this GameObject. Ad_Move_End credits
 * the coins and shows a message, while Ad_Move_Ng shows a failure message. Either message hides
 * after 2.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;


public class KoukokuGetManger : MonoBehaviour
{
    [SerializeField] private GameObject _btn_CoinGet;
    [SerializeField] private Btn_CoinGet _btn_CoinGetS;
    [SerializeField] private GameObject _koukokuCoinGet;
    [SerializeField] private Text _setumei;
    [SerializeField] private CoinManager _coinManager;
    /// <summary>
    /// The amount rolled by Coin_Set; it stays 0 until Coin_Set runs.
    /// </summary>
    private int _get_coin;
    [SerializeField] private LvUpMangaer _lvUpMangaer;
    private AdfuriMoveManger _ad;
    [SerializeField] private GameObject _masageBoard;
    [SerializeField] private Text _masageText;
    // Start is called before the first frame update
    void Start()
    {
        _koukokuCoinGet.SetActive(false);
        _ad = GameObject.FindWithTag("Ad").GetComponent<AdfuriMoveManger>();
        _masageBoard.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// コイン獲得数
    /// </summary>
    public void Coin_Set()
    {
        // Integer Random.Range excludes the maximum, so the reward is 50 to 99.
        _get_coin = UnityEngine.Random.Range(50, 100);
        _setumei.text = "ちょっと休憩してみない？\n今だけ動画広告を最後まで見ると\n<size=50><color=red>" + _get_coin + "コイン</color></size>もらえるわよ！";
    }

    //コイン獲得処理
    public void Coin_Get()
    {
        CoinKeisanMangaer.Coin_Set(_get_coin);
        _coinManager.Coin_Set(_get_coin);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE7");
        // Refreshes LvUpMangaer so its affordability marks reflect the new balance.
        _lvUpMangaer.Coin_Get_Riset();
    }

    private void board_off()
    {
        _masageBoard.SetActive(false);
    }

    /// <remarks>
    /// 広告消化時のコールバックメソッド
    /// </remarks>
    public void Ad_Move_End()
    {
        Coin_Get();
        _masageBoard.SetActive(true);
        _masageText.text = _get_coin + "コイン獲得";
        // board_off is called by name through Invoke, so its name must stay in step with this
        // string.
        Invoke("board_off", 2.5f);
    }

    /// <remarks>
    /// 広告消化できなかったときのコールバックメソッド
    /// </remarks>
    public void Ad_Move_Ng()
    {
        _masageBoard.SetActive(true);
        _masageText.text = "広告の読み込みに失敗しました";
        Invoke("board_off", 2.5f);
    }

    public void Btn_Yes()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        // The balloon button is reset before the ad starts.
        _btn_CoinGetS.Koukoku_Riset();
        _koukokuCoinGet.SetActive(false);
        _ad.Ad_Move(gameObject);
    }

    public void Btn_No()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        _koukokuCoinGet.SetActive(false);
    }

    public void Btn_Kikyu()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        _koukokuCoinGet.SetActive(true);
    }
}
