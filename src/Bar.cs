/*
 * Scales a child bar horizontally to show a value against a maximum. Awake records the child's
 * full width, SetBar sets the maximum, and SetCnt clamps a value and resizes the bar at once.
 */
using UnityEngine;

public class Bar : MonoBehaviour {

    GameObject _objBar;

    float _memori_up;       //1メモリあたりの増減値(幅)
    float _memori_width;    //本来表示させたいメモリ幅
    float _jikan_max;       //最大時間(秒)
    float _jikan_cnt;       //現在の時間

	// Use this for initialization
	void Awake () {
        //自身の子階層[BarColor]というOBJを検索して、境界線の位置を決める
        _objBar = this.transform.Find("BarColor").gameObject;
        _memori_width = _objBar.transform.localScale.x;
	}

	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	
	}

    //メモリ計算
    public void SetBar(float v){
        _jikan_max = v;
        // With width 4 and maximum 20, each unit adds 0.2 to the x scale; until SetBar runs this
        // is 0 and the bar has no width.
        _memori_up = _memori_width / _jikan_max;
    }

    //セットした数値にBarを移動させる
    public void SetCnt(float v){
        _jikan_cnt = v;
        cntBar();
    }

    //実際に移動させる処理
    void cntBar(){
        //最大値以上の移動はありえないので最大値に置き換える
        if (_jikan_cnt > _jikan_max) {
            _jikan_cnt = _jikan_max;
        }
        // Only values above the maximum are clamped; a negative count gives a negative x scale.
        _objBar.transform.localScale = new Vector2(_memori_up * _jikan_cnt, _objBar.transform.localScale.y);
    }
}
