/*
 * Plays rewarded video ads through the Adfurikun SDK and reports the outcome back to whichever
 * object asked. Ad_Move saves the volume, mutes it and starts playback. The SDK later calls
 * MovieRewardCallback, which records the status code. It then sends either Ad_Move_End or
 * Ad_Move_Ng to the stored object and restores the volume and portrait orientation. Update also
 * drives a short state machine that quits the application.
 */
using UnityEngine;
using System.Collections;

public class AdfuriMoveManger : MonoBehaviour {
    public enum SCENE_STATE { MAIN, QUIT_WAIT, QUIT, END };

    GameObject _obj = null;
    float  _vol;
    /// <summary>
    /// Stays -2 until the first SDK callback arrives; after that it always equals the last status
    /// code.
    /// </summary>
    int    _moveAd = -2;
    //シーン
    SCENE_STATE sceneState = SCENE_STATE.MAIN;
    //初期化
    bool initialized = false;
    //アドフリ動画リワード再生クラス
    AdfurikunMovieRewardUtility _au;
    /// <summary>
    /// Last status code from the SDK callback, 0 until one arrives; Ad_Move only starts playback
    /// when it is 1.
    /// </summary>
    int _state;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Runs once on the first frame, so the SDK object must already be in the scene;
        // registering this object routes the SDK callbacks here.
        if (initialized == false)
        {
            initialized = true;
            GameObject obj = GameObject.Find("AdfurikunMovieRewardUtility");
            _au = obj.GetComponent<AdfurikunMovieRewardUtility>();
            _au.setMovieRewardSrcObject(this.gameObject);
        }

        switch (sceneState) {
            case SCENE_STATE.MAIN:
                break;
            // QUIT_WAIT and QUIT each take one frame, so Application.Quit runs on the second frame
            // after QUIT_WAIT is set, and END keeps it from running again.
            case SCENE_STATE.QUIT_WAIT:
                sceneState = SCENE_STATE.QUIT;
                break;
            case SCENE_STATE.QUIT:
                sceneState = SCENE_STATE.END;
                Application.Quit();
                break;
            case SCENE_STATE.END:
                break;
        }
    }

    /// <summary>
    /// 動画再生のコールバック
    /// </summary>
    /// <param name="vars"></param>
    void MovieRewardCallback(ArrayList vars)
    {
        _state = (int)vars[0];
        //再生した広告のプラットフォーム名を取得
        string adNetworkkey = (string)vars[1];
        //再生した広告の広告名を取得
        string movieName = (string)vars[2];

        _moveAd = _state;
        // Only status 4 (failure report) and status 5 (reward report) take any action.
        switch (_state)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                move_ng();
                break;

            case 5:
                item_get();
                break;
        }
    }

    public void Ad_Move(GameObject obj)
    {
        // The volume is saved before muting so item_get or move_ng can restore the level the
        // player had.
        _vol = AudioListener.volume;
        _obj = obj;

        if (_state == 1)
        {
            _au.playMovieReward();
            AudioListener.volume = 0f;
        }
        else
            move_ng();
    }

    void item_get()
    {
        // _obj is cleared after sending, so each request gets at most one report and later
        // callbacks do nothing.
        if(_obj != null)
        {
            _obj.SendMessage("Ad_Move_End", SendMessageOptions.DontRequireReceiver);
            _obj = null;
            AudioListener.volume = _vol;
            gamen_set();
        }
    }

    void move_ng()
    {
        if (_obj != null)
        {
            _obj.SendMessage("Ad_Move_Ng", SendMessageOptions.DontRequireReceiver);
            _obj = null;
            AudioListener.volume = _vol;
            gamen_set();
        }
    }

    void gamen_set()
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }

    public int Get_MoveAd()
    {
        return _moveAd;
    }

    public int Get_State()
    {
        return _state;
    }
}
