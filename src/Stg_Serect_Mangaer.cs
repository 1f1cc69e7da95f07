/*
 * Runs the stage select screen. It spawns the selected character from Resources, spins the planet
 * on request during upgrades, and turns button presses into screen changes through
 * DateManager.ScreenChange. Before each change it shows _toumei and stops the music. The rocket
 * button also launches the rocket and waits 1 second before switching to screen 5.
 */
using UnityEngine;

public class Stg_Serect_Mangaer : MonoBehaviour
{
    [SerializeField] private Map_Roket _map_Roket;
    [SerializeField] private GameObject _toumei;
    [SerializeField] private MoveRevolution _katamariMoveRevolution;
    [SerializeField] private GameObject _setting;
    private GameObject _char_Obj;
    /// <summary>
    /// Set by Char_put. Katamari_Kaiten relies on it, so Char_put must run first, as Start does.
    /// </summary>
    private Animator _charAnimator;
    [SerializeField] private GameObject _char_put;
    [SerializeField] private Tutorial_Mangaer _tutorial_Mangaer;
    // Start is called before the first frame update
    void Start()
    {
        _toumei.SetActive(false);
        _katamariMoveRevolution.enabled = false;
        Char_put();
        BgmManager.Instance.Play("Bgm0");


    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// キャラ生成
    /// </summary>
    public void Char_put()
    {
        // Removes the previous character so that repeated calls keep only one.
        if (_char_Obj != null)
        {
            Destroy(_char_Obj);
        }
        // The prefab name comes from the selected character index, and the prefab is loaded from a
        // Resources folder.
        string charname = PrefabName.PrefabName_Set(DateManager.Char_Serect);
        var prefab = (GameObject)Resources.Load(charname);

        // Spawned at the world origin and then parented. The local position and scale set below
        // decide where it ends up under _char_put.
        GameObject character = Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        character.transform.parent = _char_put.transform;

        // Rotated 180 degrees about Y in world space.
        character.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);

        character.transform.localPosition = new Vector3(1.4f, -1.49f, -14.89f);
        var scale = 0.3f;
        character.transform.localScale = new Vector3(scale, scale, scale);
        _char_Obj = character;

        _charAnimator = character.GetComponent<Animator>();
        //初期のアニメーションを設定
        _charAnimator.runtimeAnimatorController = (RuntimeAnimatorController)Instantiate(Resources.Load("char_anime"));
    }

    /// <summary>
    /// 星を回転させる
    /// </summary>
    public void Katamari_Kaiten(bool chk)
    {
        if (chk)
        {
            _katamariMoveRevolution.enabled = true;
            // The integer parameter "Ugoki" selects the animation: 2 while spinning and 0 when
            // stopped.
            _charAnimator.SetInteger("Ugoki", 2);
        }
        else
        {
            _katamariMoveRevolution.enabled = false;
            _charAnimator.SetInteger("Ugoki", 0);
        }
    }

    public void Btn_Roket()
    {
        // Hides tutorial arrow 1 when the rocket step is current.
        _tutorial_Mangaer.Yajirushi_Kieru(1);
        _toumei.SetActive(true);
        _map_Roket.Roket_Up_Start();
        // The rocket rises for 1 second before gamen_uchu switches screens, while the music stops
        // at once.
        Invoke("gamen_uchu", 1f);
        BgmManager.Instance.Stop();
    }

    private void gamen_uchu()
    {
        _toumei.SetActive(true);
        DateManager.ScreenChange(5);
        BgmManager.Instance.Stop();
    }


    public void Btn_Set(int nam)
    {
        _toumei.SetActive(true);
        // The stage number comes from the button's argument.
        DateManager.Stg_Serect = nam;
        DateManager.ScreenChange(2);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        BgmManager.Instance.Stop();

    }

    public void Btn_Gacha()
    {
        _tutorial_Mangaer.Yajirushi_Kieru(4);
        _toumei.SetActive(true);
        DateManager.ScreenChange(3);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        BgmManager.Instance.Stop();
    }

    public void Btn_Itoko()
    {
        _tutorial_Mangaer.Yajirushi_Kieru(5);
        _toumei.SetActive(true);
        DateManager.ScreenChange(8);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        BgmManager.Instance.Stop();
    }

    public void Btn_Games()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        // Opens an external page in the browser.
        Application.OpenURL("http://release.games.example/games_new");
    }

    public void Btn_Setting()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        // Setting.Btn_Exit hides this panel again.
        _setting.SetActive(true);
    }
}
