/*
 * Handles the moment time runs out. Syoki either offers a single continue, with a five-second
 * countdown bar and the king popping in, or goes straight to the rainbow speech. Update advances
 * the countdown; when it runs out the king wakes, and the rainbow speech follows a second later.
 * Btn_Continue instead raises DateManager.Ad_move and shrinks the king. After 0.7 s it resumes the
 * timer through GameMangaer.Time_Continue and deactivates this object.
 */
using UnityEngine;

public class TimeOutMangaer : MonoBehaviour
{


    [SerializeField] private GameObject _osama;
    [SerializeField] private GameObject _ad_Obj;
    [SerializeField] private GameMangaer _gameMangaer;
    [SerializeField] private GameObject _rainbow;
    [SerializeField] private GameObject _hukidashi;

    [SerializeField] private Animator _kaoAni;
    [SerializeField] private Animator _kutiAni;

    [SerializeField] private uGui_BarMove _bar;

    private float _barCnt;
    private float _barMax = 5f;
    private bool _barChk = false;

    private float _motoSca = 0.4f;

    private AdfuriMoveManger _ad;

    // Start is called before the first frame update
    void Start()
    {
        _rainbow.SetActive(false);
        _hukidashi.SetActive(false);
        _ad = GameObject.FindWithTag("Ad").GetComponent<AdfuriMoveManger>();
    }


    public void Syoki()
    {
        bool continue_chk = false;
        BgmManager.Instance.Stop();
        // A continue is offered only when the ad manager reports state 1 and
        // DateManager.Rizarud_chk is not yet set. The flag is set as soon as the offer is made, so
        // later time-ups skip it while it stays set.
        if (DateManager.Rizarud_chk)
        {
            
        }
        else
        {
            if(_ad.Get_State() == 1)
            {
                DateManager.Rizarud_chk = true;
                continue_chk = true;
            }
        }

        if (continue_chk)
        {
            _kaoAni.SetInteger("Ugoki", 0);
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE16");
            _osama.transform.localScale = new Vector2(0.1f, 0.1f);
            iTween.ScaleTo(_osama, iTween.Hash("x", _motoSca,"y", _motoSca,"time", 0.5f));
            _barChk = true;
            // The bar spans _barMax (5 s) and starts from the current _barCnt.
            _bar.SetBar(_barMax, 1f, _barCnt);
        }
        else
        {
            _ad_Obj.SetActive(false);
            _osama.transform.localScale = new Vector2(_motoSca, _motoSca);
            rainbow_start();
        }
    }

    // Update is called once per frame
    void Update()
    {
        bar_time();
    }

    /// <summary>
    /// Counts up only while _barChk is true. At 60 fps, for example, it passes 5 after about 300
    /// frames; it is then clamped to 5, the ad object is hidden and the king wakes.
    /// </summary>
    private void bar_time()
    {
        if (_barChk)
        {
            _barCnt += Time.deltaTime;
            if (_barCnt > _barMax)
            {
                _barChk = false;
                _barCnt = _barMax;
                _ad_Obj.SetActive(false);

                ousama_okiru();
            }

            _bar.SetCnt(_barCnt);
        }
    }

    private void ousama_okiru()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE17");
        _kaoAni.SetInteger("Ugoki",1);
        Invoke("rainbow_start",1f);
    }

    private void rainbow_start()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE51");
        _kaoAni.SetInteger("Ugoki", 2);
        _kutiAni.SetInteger("Ugoki", 1);
        _hukidashi.SetActive(true);
        Invoke("ousama_kuti_tojiru", 1f);
        
    }

    private void ousama_kuti_tojiru()
    {
        _rainbow.SetActive(true);
        _kutiAni.SetInteger("Ugoki", 0);
    }

    private void continue_set()
    {
        _gameMangaer.Time_Continue();
        gameObject.SetActive(false);
    }

    public void Btn_Continue()
    {

        // ResultMangaer.Syoki_Set reads and clears this flag, then plays an ad.
        DateManager.Ad_move = true;
        SingletonMonoBehaviour<AudioManager>.Instance.StopSE();

        // Stopping the countdown keeps bar_time from also running the wake-up path.
        _barChk = false;

        iTween.ScaleTo(_osama, iTween.Hash("x", 0.01f, "y", 0.01f, "time",
        0.5f));

        _ad_Obj.SetActive(false);
        // The 0.7 s delay lets the 0.5 s shrink finish before the timer resumes and this object is
        // disabled.
        Invoke("continue_set",0.7f);
    }

    
}
