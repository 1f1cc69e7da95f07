/*
 * Sets up the gacha result screen from the values in DateManager. A single pull uses slot 0 and
 * hides the other stands; otherwise slots 1 to 5 each get one result with staggered start times.
 * Each frame, a click that hits a GachaCoin-tagged object sends it Coin_Hit. The two button
 * handlers play a sound, request a screen change and show the white overlay.
 */
using UnityEngine;

public class GachaGetMangaer : MonoBehaviour {

	//キャラオブジェ
	[SerializeField] GameObject[] _charObj;

	//キャラ制御
	[SerializeField] Char[] _char;


	//戻るボタン
	[SerializeField] GameObject _btn_gloop;

	//台
	[SerializeField] GameObject[] _daiObj;

	//白いやつ
	[SerializeField] GameObject _toumeiObj;

	// Use this for initialization
	void Start () {

		_btn_gloop.SetActive (false);

		_toumeiObj.SetActive (false);

		Syoki_Set ();

	}
	
	// Update is called once per frame
	void Update () {

		tap_chk ();

	}

	/*	初期セット	*/
	public void Syoki_Set()
	{

		//一回なら
		if (DateManager.Gacha_kai == 1) {

			//ガチャキャラ
			_charObj [0].SetActive (true);

			// The rarity value becomes the star count passed to Char, and the delay of 0 makes the
			// reveal start at once.
			_char [0].Start_Set (DateManager.Gacha_List [0], DateManager.Gacha_New [0],0,Item_Date.Char_Rare[DateManager.Gacha_List[0]]);

			//戻るボタン出現
			Invoke("btn_put",1f);


			//いらない台
			for (int i = 1; i <= 5; i++) {

				_daiObj [i].SetActive (false);

			}

		//複数回なら
		} else {

			for (int i = 1; i <= 5; i++) {

				int p = i - 1;

				_charObj [i].SetActive (true);

				// Slot i shows result i - 1 and starts at i - 0.5 seconds, so 0.5, 1.5 up to 4.5,
				// before the back button appears at 5 seconds.
				float startTime = p + 0.5f;

				_char [i].Start_Set (DateManager.Gacha_List [p], DateManager.Gacha_New [p],startTime,Item_Date.Char_Rare[DateManager.Gacha_List[p]]);

				//戻るボタン出現
				Invoke ("btn_put", 5);

			}

			//いらない台
			_daiObj [0].SetActive (false);

		}
	
	}


	//タップしたところ、コインチェック
	void tap_chk() {
		
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		RaycastHit hit;

		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit, Mathf.Infinity)) {

			//キャラチェック
			GameObject obj = hit.collider.gameObject;

			//コインなら
			if (obj.tag == "GachaCoin") {

				hit.collider.gameObject.SendMessage ("Coin_Hit", SendMessageOptions.DontRequireReceiver);

			}

		}


	}

	//戻るボタン出現
	void btn_put()
	{

		_btn_gloop.SetActive (true);

	}

	//終了
	public void Btn_Exit()
	{

		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");

		DateManager.ScreenChange (4);

		_toumeiObj.SetActive (true);

	}

	//戻る
	public void Btn_Mouitido()
	{
		

		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");

		DateManager.ScreenChange (3);

		_toumeiObj.SetActive (true);


	}


}
