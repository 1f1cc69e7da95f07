/*
 * Controls an animated enemy item. At Start it compares its level with GameMangaer.Katamari_Lv. A
 * higher level (_ugoki 1) pushes itself along -z once the main camera has rendered it. A lower or
 * equal level turns it around and plays animation 4. Dash_put stops it and removes its box
 * collider and this script after 0.5 s. Script_Destroy moves the object to the TekiEnd layer.
 */
using UnityEngine;

public class MasageTeki : MonoBehaviour {

	private const string MAIN_CAMERA_TAG_NAME = "MainCamera";
	[SerializeField]
	Animator _animator;
	[SerializeField]
	Shader _s;
	int _ugoki;
	[SerializeField]
	float _speed_mukau=30;
	[SerializeField]
	float _speed_nigeru=25;
	int _item_lv;
	bool _left;
	float _speed;
	float _speed_max;
	GameObject _katamariObj;
	private bool _isRendered;
	Rigidbody _rb;
	GameMangaer _gameMangaer;
	bool _warning_start;
	bool _kiduku;
	bool _left_right_start;	
	int _hit_cnt;
	int _hit_max=1;
	// Use this for initialization
	void Start () {
		_gameMangaer = GameObject.FindWithTag("GameMangaer").GetComponent<GameMangaer>();
		_item_lv=GetComponent<Item_Manager>().ItemLv;
		lv_chk();
		_katamariObj=GameObject.FindWithTag("Katamari");
		_rb=GetComponent<Rigidbody>();
	}
	void mukau_set(){
		if(_ugoki==1){
			_speed=_speed_mukau;
			// The velocity cap is a third of the push strength, e.g. 30 gives a cap of 10.
			_speed_max=_speed_mukau/3;
			anime_set(2);
		}
		else
		{
			transform.rotation = Quaternion.Euler(0, -180f, 0);
			anime_set(4);
		}
	}
	// Update is called once per frame
	void Update () {
	}
	void FixedUpdate()
	{
		if (GameMangaer.All_move&&_ugoki==1)
		{
			move_up();
		}
	}
	void lv_chk()
	{
		if(_item_lv>GameMangaer.Katamari_Lv){
			_ugoki=1;
		}
		else
		{
			_ugoki=2;
		}
		mukau_set();
	}

	void OnWillRenderObject()
	{
		if (!_isRendered)
		{
			if (Camera.current.tag == MAIN_CAMERA_TAG_NAME)
			{
				_isRendered = true;
			}
		}
	}
	private void move_up()
	{
		if (_isRendered) { 
		// Impulses of _speed per second are added only while under the cap. An upward lift is
		// added while the object sits below world y 0.
		if(_rb.velocity.magnitude<_speed_max){
		_rb.AddForce(Vector3.back*_speed*Time.fixedDeltaTime,ForceMode.Impulse);
		if(transform.position.y<0)
		{
			_rb.AddForce(Vector3.up * 50 * Time.fixedDeltaTime,ForceMode.Impulse);
		}
	}
		}
	}
	void OnCollisionEnter(Collision col)
	{
		_left=!_left;
	}
	void anime_set(int nam)
	{
		if(_animator!=null)
		{
			_animator.SetInteger("Ugoki", nam);
		}
	}
	public void Dash_put()
	{
		_speed_max=0;
		anime_set(4);
		_ugoki = 0;
		Invoke("dest", 0.5f);
	}
	void dest()
	{
		Destroy(GetComponent<BoxCollider>());
		Destroy(this);
	}
	public void Anima_Jitabata()
	{
		anime_set(4);
	}
	public void Item_Move_Chk(){
		lv_chk();
	}
	public void Script_Destroy(){
		gameObject.layer = LayerMask.NameToLayer("TekiEnd");
	}
}
