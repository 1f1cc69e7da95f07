/*
 * Draws a UI bar whose width eases toward a target value by a fixed step each frame. Awake reads
 * the child RectTransform's full size, SetBar sets maximum, step and starting value and redraws at
 * once, and SetCnt only changes the target. Update then moves the shown value toward that target
 * and redraws, and BarMoveChk reports when the two are equal.
 */
using UnityEngine;

/* バーグラフ
 * RectTransform版で線が滲まないように改善
 * [SetBar] - 1000 / 2 / 0
 * SetBar(最大値、スピード、初期値)
 * 
 * [SetCnt] - 500
 * SetCnt(つめる数値)
 * 
 * グラフ自体のパラメータ(localScale.y) を変更する事で表示調整可能
 */

public class uGui_BarMove : MonoBehaviour {

    /////////////////////////////////////////////////////////

    GameObject _objBar;
    RectTransform _objRt;

    float _memori_up;       //1メモリあたりの増減値(幅)
    float _memori_width;    //本来表示させたいメモリ幅
    float _memori_height;   //Bar高
    float _jikan_max;       //最大時間(秒)
    float _jikan_cnt;       //現在の時間
    float _memori_y;

    float _jikan_genzai;    //現在Barは指定した数値のどの辺か
    float _speed;           //いくつずつ増幅するか

	void Awake () {
        //自身の子階層[BarColor]というOBJを検索して、境界線の位置を決める
        _objBar = this.transform.Find("BarColor").gameObject;
        _objRt = _objBar.GetComponent(typeof(RectTransform)) as RectTransform;
        _memori_width = _objRt.sizeDelta.x;
        _memori_height = _objRt.sizeDelta.y;
        _memori_y = _objBar.transform.localPosition.y;

	}

	// Use this for initialization
	void Start () {
        SetBar(100, 2, 0);
        SetCnt(100);
	}

    // Update is called once per frame
    void Update () {
        // Stepping by a fixed amount and then clamping to the target prevents overshoot; from 0
        // toward 5 with step 2 the shown value goes 2, 4, 5 and then stops.
        if (_jikan_genzai != _jikan_cnt) { 
            //現在位置と位置がずれている場合は動かす
            if (_jikan_genzai > _jikan_cnt) {
                _jikan_genzai -= _speed;
                if (_jikan_genzai < _jikan_cnt) {
                _jikan_genzai = _jikan_cnt;
                }
            } else {
                _jikan_genzai += _speed;
                    if (_jikan_genzai > _jikan_cnt) {
                _jikan_genzai = _jikan_cnt;
                    }
            }
            cntBar();
        }
    }

    //メモリ計算
    public void SetBar(float v,float s,float syoki){
        _jikan_max = v;

        _jikan_genzai = syoki;
        _jikan_cnt = syoki;

        _speed = s;

        _memori_up = _memori_width / _jikan_max;

        cntBar();
    }

    //セットした数値にBarを移動させる
    public void SetCnt(float v){
        _jikan_cnt = v;
    }

    //実際に移動させる処理
    void cntBar(){
        
        //最大値以上の移動はありえないので最大値に置き換える
        if (_jikan_genzai > _jikan_max) {
            _jikan_genzai = _jikan_max;
            // The target is clamped too, or Update would keep pushing the shown value past the
            // maximum each frame.
            _jikan_cnt = _jikan_max; 
        }

        float _plusM = _memori_up * _jikan_genzai;
        _objRt.sizeDelta = new Vector2(_plusM, _memori_height);

        //Transform版(子階層)と位置調整が違う為以下の違いになる
        float _plusM2 = (_memori_width - _jikan_genzai * _memori_up) / 2 * -1;
        // The bar is centred on its position, so shifting left by half the unfilled width keeps
        // its left edge fixed; with full width 200, maximum 100 and value 50, the width is 100 and
        // x is -50.
        _objBar.transform.localPosition = new Vector2(_plusM2,_memori_y);
    }

    public bool BarMoveChk(){
        bool _chk = false;
        if (_jikan_genzai == _jikan_cnt) {
            _chk = true;
        }
        return _chk;
    }
}
