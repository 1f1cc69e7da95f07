/*
 * Holds the per-item logic. Awake parses the item's number from its GameObject name and looks up
 * its level. Hit_Obj decides what a katamari contact does. It returns the item number when
 * GameMangaer.Katamari_Lv is at least the item's level, and the item turns kinematic and loses its
 * collider. It returns -2 when a moving item is touched outside a charge or boost, and -1
 * otherwise. Items that fall below local y -10 destroy themselves.
 */
using UnityEngine;

public class Item_Manager : MonoBehaviour {
	[SerializeField]
	bool _move;
	private Rigidbody _rb;
	[HideInInspector]
	public int ItemNam;
	float _trY;
	[HideInInspector]
	public int ItemLv;
	// Use this for initialization
	void Awake () {
		//自信取得のrigidボディを取得する
		if (GetComponent<Rigidbody>() != null)
		{
			_rb = GetComponent<Rigidbody>();
		}
		// Example: a name like "Item12(Clone)" splits on 'm' into "12(Clone)", then on '(' into
		// "12", giving ItemNam 12. The digits must come directly after the first 'm' in the name.
		string objName = this.transform.name;
		string[] mParts = objName.Split(new char[] { 'm' });
		string afterM = mParts[1];
		string[] cloneParts = afterM.Split(new char[] { '(' });
		string namText = cloneParts[0];
		ItemNam = int.Parse(namText);
		ItemLv = Item_Date.Item_Lv[ItemNam];
	}
	void Start () {
		_trY=gameObject.transform.localPosition.y;
		syoki_set();
	}
	void syoki_set(){
		// Moving items only get their rotation frozen, so physics keeps them upright.
		if(_move){
			if(_rb!=null)
			{
				_rb.constraints=RigidbodyConstraints.FreezeRotationX | 
				RigidbodyConstraints.FreezeRotationY | 
					RigidbodyConstraints.FreezeRotationZ;
			}		
		}
	}
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.localPosition.y<-10){
			Destroy(gameObject);
		}
	}
	public int Hit_Obj(){
		int nam=-1;
		if(GameMangaer.Katamari_Lv>=ItemLv){
			nam=ItemNam;
			if(gameObject.GetComponent<Rigidbody>()!=null){
				gameObject.GetComponent<Rigidbody>().isKinematic=true;
			}	
			BoxCollider b=gameObject.GetComponent<BoxCollider>();
			if(b!=null){
				gameObject.GetComponent<BoxCollider>().enabled=false;
			}
			else
			{
				gameObject.GetComponent<CapsuleCollider>().enabled=false;
			}
			gameObject.SendMessage("Script_Destroy",SendMessageOptions.DontRequireReceiver);
			MasageTeki masageTeki=GetComponent<MasageTeki>();
			if(masageTeki!=null){
				masageTeki.Anima_Jitabata();
			}
		}//レベル判定
		else if (_move) {
			if (KatamariManager.Move == 2||KatamariManager.Move == 3)
			{
				_move = false;
				GetComponent<MasageTeki>().Dash_put();
				_rb.constraints = RigidbodyConstraints.None;
				_rb.mass = 1;
				_rb.AddForce(new Vector3(-5, 5, -20), ForceMode.Impulse);
				_rb.AddRelativeTorque(new Vector3(0, 90, 0), ForceMode.Impulse);
				gameObject.GetComponent<CapsuleCollider>().enabled = false;
			}
			else
			{
				nam = -2;
				gameObject.SendMessage("Script_Destroy", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if (_rb != null)
		{
			// A non-moving item that is too big is pushed 4 units along x in the direction it
			// already moves (+x when still), plus given a spin.
			int pushX;
			if (_rb.velocity.x < 0)
			{
				pushX = -4;
			}
			else
			{
				pushX = 4;
			}
			_rb.AddForce(new Vector3(pushX, 4,4), ForceMode.Impulse);
			_rb.AddTorque(new Vector3(50, 50, 50), ForceMode.Impulse);
		}	
		return nam;
	}
	private void move_stop(){
		if(_rb!=null){
			_rb.isKinematic=false;
			_rb.velocity=Vector3.zero;
			_rb.angularVelocity = Vector3.zero;
		}
	}
	public void Item_Out(){
		Rigidbody rd = gameObject.GetComponent<Rigidbody>();
		if(rd!=null){
			rd.isKinematic = false;	
			rd.AddForce(new Vector3(0, 25, -5), ForceMode.Impulse);	
		}
	}
}
