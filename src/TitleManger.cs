/*
 * Runs a title screen. Start hides _husen, plays a sound and spawns the selected character under
 * the camera, then schedules timed steps by method name: _husen appears at 3 s, the logo pulses at
 * 3.4 s and the character animation changes at 5 s. Renaming any of these methods silently breaks
 * the Invoke strings. Btn_Start swaps sounds and changes to screen 4.
 */
using UnityEngine;

public class TitleManger : MonoBehaviour {

    [SerializeField] GameObject _camera;
    [SerializeField] MoveBigSmall _moveBigSmall;
    [SerializeField] GameObject _husen;
    Animator _charAnimator;
    GameObject _charObj;

    // Use this for initialization
    void Start () {
        _husen.SetActive(false);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE0");
        char_put();
        Invoke("logo_poyo", 3.4f);
        Invoke("husen_start", 3f);
        Invoke("char_purupuru", 5f);
    }
	
	// Update is called once per frame
	void Update () {

    }
    void logo_poyo()
    {
        _moveBigSmall.PyoStart();
    }
    void char_put()
    {
        // The prefab path comes from DateManager.Char_Serect and is loaded from Resources.
        string prefabName = PrefabName.PrefabName_Set(DateManager.Char_Serect);
        // プレハブ読み込み
        GameObject prefab = Resources.Load(prefabName) as GameObject;

        // プレハブのインスタンスを生成
        GameObject charObj = Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        // Parenting first makes the localPosition and localScale set below relative to the camera.
        // The rotation is set in world space.
        charObj.transform.parent = _camera.transform;
        charObj.transform.rotation = Quaternion.Euler(0, 180, 0);
        charObj.transform.localPosition = new Vector3(0, -2.07f,-5);
        float scale = 0.5f;
        charObj.transform.localScale = new Vector3(scale, scale, scale);
        _charObj = charObj;
        _charAnimator = charObj.GetComponent<Animator>();
        // Each spawned character gets its own copy of the char_anime controller. Ugoki 16 is the
        // opening state, and char_purupuru later sets 17.
        _charAnimator.runtimeAnimatorController = Instantiate(Resources.Load("char_anime")) as RuntimeAnimatorController;
        _charAnimator.SetInteger("Ugoki", 16);
    }
    void char_purupuru()
    {
        _charAnimator.SetInteger("Ugoki", 17);
    }
    void husen_start()
    {
        _husen.SetActive(true);
    }
    public void Btn_Start()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.StopSE();
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        DateManager.ScreenChange(4);
    }
}
