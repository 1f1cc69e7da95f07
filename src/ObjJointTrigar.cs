/*
 * Handles the katamari's trigger contacts by tag. Items go through Item_Manager.Hit_Obj. A
 * non-negative result is a pickup: the item is reparented beside this object, stored in _hitObj
 * and reported to GameMangaer.Item_Get. A result of -2 knocks the katamari back, and -1 only plays
 * a sound. Coins, dash items and stage checkpoints report to their managers. Katamari_big rescales
 * the colliders and mesh after a level-up.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjJointTrigar : MonoBehaviour
{
	[SerializeField]
	GameMangaer _gameMangaer;
	[SerializeField]
	GameObject _katamariMesh;
	[SerializeField]
	GameObject _katamari;
	[SerializeField]
	KatamariManager _katamariManager;
	CharacterJoint myJoint;
	private List<GameObject> _hitObj = new List<GameObject>();
	[SerializeField]
	GameObject _katamariObj;
	[SerializeField]
	SphereCollider _player_ball,_hit_ball;
	float _radius_player_ball=0.9f;
	float _radius_hit_ball=1f;
	float _scall_ball=1f;

	void Awake()
	{

	}
	void Start()
	{

	}//スタート
	// Update is called once per frame
	void Update()
	{

	}
	void OnTriggerEnter(Collider col)
	{
		switch (col.gameObject.tag)
		{
			case "Item":
				Item_Manager ig_mg = col.gameObject.GetComponent<Item_Manager>();
				int nam = ig_mg.Hit_Obj();
				switch (nam)
				{
					case -1:
						// The clock's millisecond mod 3 picks the sound. Results 1 and 2 have
						// their own clips, and 0 falls to the default.
						int randomNam=System.DateTime.Now.Millisecond%3;
						switch(randomNam){
							case 1:
							SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE15");
							break;
							case 2:
							SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE57");
							break;
							default:
							SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE58");
							break;
						}
						break;
					case -2:
					_katamariManager.Set_move(1);
					_gameMangaer.Item_Out();
						SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE11");
						break;
					default:
						col.gameObject.transform.parent = this.gameObject.transform.parent;
						_hitObj.Add(col.gameObject);
						_gameMangaer.Item_Get(ig_mg.ItemNam,col.gameObject);
						break;
				}//アイテムの判定
				break;
			case "Coin":
				col.gameObject.GetComponent<Coin_Manager>().Hit_Obj();
				_gameMangaer.Coin_Get();		
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE6");
				break;
			case "DashItem":
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE56");
				col.gameObject.GetComponent<DashItem_Mangaer>().Hit_Obj();
				// During a dash, including its 0.5 s tail, dash items lengthen the dash instead of
				// counting toward a new one.
				if (!KatamariManager.Dash_chk)
				{
					_katamariManager.Dasu_Get();				
				}
				else
				{
					_katamariManager.Entyo();
				}
				break;
			case "chkStg":
				_gameMangaer.Next_Stg();
				Destroy(col.gameObject);
				// Reading the name after Destroy still works because Unity destroys objects at the
				// end of the frame. Only the single character at index 3 is parsed, so stage
				// numbers run from 0 to 9.
				string stgName=col.gameObject.transform.parent.parent.name;
				string stgNam = stgName.Substring(3,1);
				GameMangaer.Katamari_Stg = int.Parse(stgNam);
				break;
			default:break;
		}
	}//トリガーエンター
	public void Katamari_big(){
		// Grows by the ratio of the new level's scale to the previous one. For example, 1.5 over
		// 1.0 multiplies both collider radii and the mesh scale by 1.5. It needs Katamari_Lv of at
		// least 1. Because it multiplies the current sizes, it must run exactly once per level-up.
		float scaleRito=Item_Date.KatamariScale[GameMangaer.Katamari_Lv]/Item_Date.KatamariScale[GameMangaer.Katamari_Lv-1];
		_player_ball.radius =_player_ball.radius*scaleRito;
		_hit_ball.radius =_hit_ball.radius*scaleRito;
		float meshScale=_katamariMesh.transform.localScale.x*scaleRito;
		_katamariMesh.transform.localScale =new Vector3(meshScale,meshScale,meshScale);
	}
}
