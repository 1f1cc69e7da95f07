/*
 * Drives the player ball through the Move state machine. State 0 rolls forward with steering from
 * _sayu. State 1 is a short knock-back. State 2 spins in place for _dash_jyunbi_max seconds. State
 * 3 boosts forward for _dash_run_max seconds and then returns to 0. Button handlers set _sayu or
 * start a dash, and dash-item pickups count toward an automatic dash. Speeds scale with
 * Item_Date.KatamariScale at the current Katamari_Lv. Nothing runs while GameMangaer.All_move is
 * false. Move and Dash_chk are static because Item_Manager and ObjJointTrigar read them.
 */
using UnityEngine;
using UnityEngine.UI;

public class KatamariManager : MonoBehaviour
{
	[SerializeField]
	katamariChar _charAnimation;
	[SerializeField]
	GameMangaer _gameMangaer;
	[SerializeField]
	DashMangaer _dashMangaer;
	[SerializeField]
	GameObject _player;
	public static int Move = 0;//0:普通、1:その場回転、2:ブーストの溜め、3:ブースト
	[SerializeField]
	Rigidbody _rb;
	[SerializeField]
	float _speed_mae, _speed_mae_Max, _speed_sayu, _speed_sayu_Max;
	[SerializeField]
	GameObject _btn_L;
	[SerializeField]
	GameObject _btn_R;
	[SerializeField]
	StartMangaer _startMangaer;
	[SerializeField]
	Sprite[] _yajirushiSprite;
	[SerializeField]
	Image _btnL_Imgae, _btnR_Imgae;
	bool _start_skip;
	float _sayu;
	float _dash_cnt;
	float _dash_jyunbi_max=0.8f;
	float _dash_run_max=2.0f;
	public static bool Dash_chk;
	float _dash_bonus=0.5f;
	float _time_cnt;
	float _time_max=4.0f;
	int _get_cnt;
	int _get_max=5;
	float _katamariScale;
	[SerializeField]
	GameObject _dashObj;
	[SerializeField]
	Animator _dashAnimator;
	[SerializeField]
	Text _moveText;
	Vector3 _mae_zahyo;
	int _btn_nam;
	// Use this for initialization
	void Start()
	{
		_time_cnt = 0;
		Move = 0;
		Dash_chk = false;
		_dashObj.SetActive(false);
		Speed_Set();
	}

	// Update is called once per frame
	void Update()
	{
		if (GameMangaer.All_move)
		{
			katamari_update();
		}
	}
	void katamari_update()
	{
		_moveText.text = "塊Move: "+Move.ToString()+"\nダッシュ："+_get_cnt;
		switch (Move)
		{
			case 0:
			break;
			// State 1 re-arms a 2.5 s koro_end timer every frame, so that call fires 2.5 s after
			// the state is left. Move_Saikai ends the state after 0.5 s.
			case 1:
				_charAnimation.Anime_set(11);
				CancelInvoke("koro_end");
				Invoke("koro_end", 2.5f);
			break;
			case 2:
				// The charge timer runs in Update and the boost timer in FixedUpdate. Both share
				// _dash_cnt, which is reset at each hand-off.
				_dash_cnt += Time.deltaTime;
				if (_dash_cnt < _dash_jyunbi_max)
				{
					gameObject.transform.parent.Rotate(new Vector3(1000, 0, 0) * Time.deltaTime, Space.World);
				}
				else
				{
					Move = 3;
					_dash_cnt = 0;
				// Launch: the position freeze from Btn_Dash is lifted, mass rises to 100, and an
				// impulse of 2000 times the scale is applied along +z.
				_rb.constraints = RigidbodyConstraints.None;
				_rb.mass = 100;
				_rb.AddForce(Vector3.forward * 2000*_katamariScale, ForceMode.Impulse);
				GameMangaer.Time_Cnt_Chk = true;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE52");
				_dashAnimator.SetInteger("Ugoki",1);
				}
			break;
			default:
			break;
		}
	}
	void FixedUpdate()
	{
		if (GameMangaer.All_move)
		{
			katamari_Fixed();
		}
	}
	void katamari_Fixed()
	{
		switch (Move)
		{
			case 0:katamariMove();break;
			case 1:break;
			case 2:break;
			case 3:
				// Entyo subtracts _dash_bonus from this counter, so each dash item taken mid-dash
				// adds 0.5 s to the phase in progress.
				_dash_cnt+=Time.deltaTime;
				if(_dash_cnt<_dash_run_max)
				{
					katamari_dash();
				}
				else
				{
					Move=0;
				_rb.mass = 1;
				_get_cnt = 0;
				_dashMangaer.Dash_Set(_get_cnt);
					// Dash_chk stays true for 0.5 s after the boost. Dash items taken in that
					// window still go to Entyo instead of counting toward the next dash.
					Invoke("dash_chk_end",0.5f);
				_dashObj.SetActive(false);
				}
			break;
				default:
				break;
		}
	}
	void dash_chk_end()
	{
		Dash_chk = false;
	}
	/// <summary>
	/// A velocity change is added per step only while under the caps. Example at scale 1: z gains
	/// 12 per second, about 0.24 per 0.02 s step, until forward speed reaches 12. x gains 7 per
	/// second in the _sayu direction until |x speed| reaches 7.
	/// </summary>
	void katamariMove()
	{
		if(_rb!=null){
			float cntz=0;		
			float cntx=0;
			if(_rb.velocity.z<_speed_mae_Max){
				cntz=1;
			}
			if(Mathf.Abs(_rb.velocity.x)<_speed_sayu_Max){
				cntx=_sayu;
			}
			_rb.AddForce(new Vector3(cntx*_speed_sayu*Time.fixedDeltaTime,0,cntz*_speed_mae*Time.fixedDeltaTime),ForceMode.VelocityChange);
		}
	}
	void katamari_dash()
	{
		if(_rb!=null){
			float cntz = 0;
			float cntx=0;
			// During the boost at scale 1, z gains 100 per second until its speed is 20. Steering
			// is ten times stronger than in normal rolling.
			if(_rb.velocity.z<20*_katamariScale){
				cntz=100*_katamariScale;
			}
			if(Mathf.Abs(_rb.velocity.x)<_speed_sayu_Max){
				cntx=_sayu;
			}
			_rb.AddForce(new Vector3(cntx*_speed_sayu*10*Time.fixedDeltaTime,0,cntz*Time.fixedDeltaTime),ForceMode.VelocityChange);
		}
	}
	void Move_Saikai()
	{
		_dashObj.SetActive(false);
		Move = 0;
	}
	/// <summary>
	/// Each pickup outside a dash advances the counter shown by _dashMangaer. The fifth pickup
	/// resets it and starts a dash.
	/// </summary>
	public void Dasu_Get(){
		_get_cnt++;
		_dashMangaer.Dash_Set(_get_cnt);
		if(_get_cnt>=_get_max){
			_get_cnt=0;
			Btn_Dash();
		}
	}
	/// <summary>
	/// Example: with KatamariScale 1.5 at the current level, forward speed and its cap become 18,
	/// and side speed and its cap become 10.5. The values follow Katamari_Lv only when this runs
	/// again.
	/// </summary>
	public void Speed_Set(){
		_speed_mae=12*Item_Date.KatamariScale[GameMangaer.Katamari_Lv];
		_speed_mae_Max=_speed_mae;
		_speed_sayu = 7 * Item_Date.KatamariScale[GameMangaer.Katamari_Lv];
		_speed_sayu_Max=_speed_sayu;
		_katamariScale = Item_Date.KatamariScale[GameMangaer.Katamari_Lv];
	}
	/// <summary>
	/// nam 1 steers toward +x and any other value toward -x. An opposing sideways velocity is
	/// zeroed first, and one force step is applied at once. Before movement is enabled, the first
	/// press skips the start sequence and then replays itself. That replay does nothing if All_move
	/// is still false, and later presses are ignored.
	/// </summary>
	public void Key_Down(int nam)
	{
		if (GameMangaer.All_move)
		{
			if (nam == 1)
			{
				_sayu = 1;
				if (_rb.velocity.x < 0)
				{
					_rb.velocity = new Vector3(0, _rb.velocity.y, _rb.velocity.z);
				}
				_charAnimation.Anime_set(5);
				_btnR_Imgae.sprite = _yajirushiSprite[0];
				_btnL_Imgae.sprite = _yajirushiSprite[1];
			}
			else
			{
				_sayu = -1;
				if (_rb.velocity.x > 0)
				{
					_rb.velocity = new Vector3(0, _rb.velocity.y, _rb.velocity.z);
				}
				_charAnimation.Anime_set(7);
				_btnR_Imgae.sprite = _yajirushiSprite[1];
				_btnL_Imgae.sprite = _yajirushiSprite[0];
			}
			katamariMove();
		}//if移動中か
		else
		{
			if (!_start_skip)
			{//スタートスキップ読み込みされているか
				_startMangaer.Btn_Skip();
				_start_skip = true;
				Key_Down(nam);
			}//スタートスキップよみこみ
		}

	}//キーダウン
	public void Key_Up()
	{
		if (GameMangaer.All_move)
		{//移動中は
			_sayu = 0;
			_charAnimation.Anime_set(6);
			_btnR_Imgae.sprite = _yajirushiSprite[1];
			_btnL_Imgae.sprite = _yajirushiSprite[1];
		}
	}
	public void Btn_Up(int nam){
		Key_Up();
	}
	public void Btn_Down(int nam){
		Key_Down(nam);
	}
	public void Btn_Exit(int nam){

	}
	public void Btn_Enter(int nam){

	}
	/// <summary>
	/// Freezes position and clears velocity so the ball spins in place during the charge. It also
	/// pauses the game timer through Time_Cnt_Chk and raises Dash_chk before state 2 begins.
	/// </summary>
	public void Btn_Dash()
	{
		if(GameMangaer.All_move){
		_rb.velocity = Vector3.zero;
		_rb.angularVelocity = Vector3.zero;
		Move=2;
		_dash_cnt=0;
		Dash_chk=true;
		_rb.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX|
				RigidbodyConstraints.FreezePositionZ;
		gameObject.transform.parent.Rotate(Vector3.zero);
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE10");
		_dashObj.SetActive(true);
		_dashAnimator.SetInteger("Ugoki", 0);
		GameMangaer.Time_Cnt_Chk=false;
		_charAnimation.Anime_set(1);
		}
	}	
	void dasu_end(){
		_charAnimation.Anime_set(14);
	}
	void koro_end()
	{
		_charAnimation.Anime_set(6);
	}
	/// <summary>
	/// Only state 1 has an entry action. Velocity is replaced by a change of (0, 5, -20), and state
	/// 0 resumes after 0.5 s. Any other value is just stored.
	/// </summary>
	public void Set_move(int nam)
	{
		Move = nam;
		switch (Move)
		{
			case 0:break;
			case 1:
				_rb.velocity = Vector3.zero;
				_rb.AddForce(new Vector3(0, 5, -20), ForceMode.VelocityChange);
				Invoke("Move_Saikai", 0.5f);
			break;
		}
	}
	public void Entyo(){
		if(Move==3||Move==2){
			_dash_cnt-=_dash_bonus;
		}
	}
}
