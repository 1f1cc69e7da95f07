/*
 * Makes an item hop once its Item_Manager level is at or below GameMangaer.Katamari_Lv. After
 * that, FixedUpdate applies an upward impulse of _jumpPorwer each time _cnt passes _cnt_Max
 * seconds. The level check runs at Start and again on Item_Move_Chk. Script_Destroy removes only
 * this component.
 */
using UnityEngine;

public class MasageJump : MonoBehaviour {
	[SerializeField]
	float _cnt;
	[SerializeField]
	float _cnt_Max = 1.5f;
	[SerializeField]
	float _jumpPorwer = 2.0f;	
	private Rigidbody _rd;
	bool _move;
	// Use this for initialization
	void Start () {
		_rd=GetComponent<Rigidbody>();
		jump_chk();
	}
	// Update is called once per frame
	void FixedUpdate () {
		if(_move){
			_cnt+=Time.deltaTime;
			if(_cnt>_cnt_Max){
				_rd.AddForce(Vector3.up*_jumpPorwer,ForceMode.Impulse);
				_cnt=0;
			}
		}
	}
	private void jump_chk(){
		if(!_move){
			Item_Manager item_mng = gameObject.GetComponent<Item_Manager>();
			if(item_mng!=null){
				int itemLv = item_mng.ItemLv;
				if(itemLv<=GameMangaer.Katamari_Lv){
					_move=true;
				}
			}
		}
	}
	public void Item_Move_Chk(){
		jump_chk();
	}
	public void Script_Destroy(){
		Destroy(this);
	}
}
