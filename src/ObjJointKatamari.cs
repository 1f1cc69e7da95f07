using UnityEngine;

public class ObjJointKatamari : MonoBehaviour {

	[SerializeField]GachaManager _gachaManager;

	[SerializeField]GameObject _particle;

	// Use this for initialization
	void Start () {

		_particle.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		//キャラチェック
		GameObject hitObj = col.gameObject;

		//アイテムなら
		if (hitObj.tag == "Item") {

			hitObj.transform.parent = gameObject.transform;

			//Rigitbodyいるなら
			if (hitObj.GetComponent<Rigidbody> () != null) {
			
				hitObj.GetComponent<Rigidbody> ().isKinematic = true;

			}

			//コライダオフ
			hitObj.GetComponent<BoxCollider> ().enabled = false;

		//ガチャなら
		} else if (hitObj.tag == "GachaKabe") {

			//Rigitbodyオフ
			gameObject.transform.parent.GetComponent<Rigidbody> ().isKinematic = true;

			//ガチャパーティクル
			_particle.SetActive (true);

			//カタマリ終了
			_gachaManager.Katamari_End ();

		}

	}

}
