/*
 * Spins an item by _rotation degrees per second on each axis, but only after Item_Move_Chk finds
 * its level at or below GameMangaer.Katamari_Lv. Once enabled, it keeps spinning until
 * Script_Destroy removes this component.
 */
using UnityEngine;

public class MasageRevolution : MonoBehaviour {
	[SerializeField]
	int _rotationX;
	[SerializeField]
	int _rotationY;
	[SerializeField]
	int _rotationZ;
	bool _move;
	// Use this for initialization
	void Start () {
		Item_Move_Chk();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(_move){
			transform.Rotate(new Vector3(_rotationX,_rotationY,_rotationZ)*Time.fixedDeltaTime);
		}
	}
	public void Item_Move_Chk(){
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
	public void Script_Destroy(){
		Destroy(this);
	}
}
