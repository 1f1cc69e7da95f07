/*
 * Shows one gacha result slot. After Start_Set arms it, Update runs a small state machine in
 * _move: it waits the given delay, spins the placeholder figure away, then loads the character
 * prefab and shows its stars and name. Later it shows either a NEW seal or a coin. Awake and Start
 * hide the coin, the stars and the name so that only this sequence reveals them.
 */
using UnityEngine;

using UnityEngine.UI;

public class Char : MonoBehaviour {

	//コインオブジェ
	[SerializeField] GameObject _coinObj;

	//出現でるガチャ数出たら
	[SerializeField] GameObject[] _star;

	//キャラのなまえ
	[SerializeField] Text _char_name;

	//なぞのやつ
	[SerializeField] GameObject _nazoChar;

	//キャラ出現
	[SerializeField] GameObject _particle;

	//NEWシール
	[SerializeField] GameObject _newSprite;

	//消すキャラ
	[SerializeField] int _nam;

	//キャラ出現までの時間
	float _startTimeMax;

	//時間判定制御用
	float _startTimeCnt;

	//動作制御用
	int _move;

	//キャラ出現先判定制御用
	int _charNam;

	//新キャラ判定制御用
	bool _charNew;

	//いくつ出たか制御用
	int _charStar;

	//キャラ存在判定用
	GameObject _charPut;

	//回転時のスピード
	float _rotationSpeed = 250;

	void Awake ()
	{

		_coinObj.SetActive (false);
	
	}

	// Use this for initialization
	void Start () {

		//星をオフに
		for (int i = 0; i < 3; i++) {
			_star [i].SetActive (false);
		}

		//キャラ名
		_char_name.text = string.Empty;

	}

	/* キャラ出現準備 */
	public void Start_Set(int nam,bool chk,float max,int str)
	{
		//キャラ判定
		_charNam = nam;

		//新キャラ判定
		_charNew = chk;

		//キャラ出現時間
		_startTimeMax = max;

		//何回目か
		_charStar = str;

		//出現に進む
		_move = 1;

	}
	
	// Update is called once per frame
	void Update () {
	
		// States are 0 idle, 1 wait, 2 spin and 3 spawn. State 3 falls back to 0, so the spawn
		// runs one time per Start_Set.
		switch (_move)
		{

			case 0:break;
		
			//時間が過ぎるまで
			case 1:

				_startTimeCnt += Time.deltaTime;

				if (_startTimeCnt > _startTimeMax) {

					_move = 2;

				}

				break;
		
			//なぞのキャラを回転させて消す
			case 2:

				_nazoChar.transform.Rotate (0, _rotationSpeed * Time.deltaTime, 0);

				// localRotation.y is a quaternion component, not degrees. From an unrotated start
				// it passes 0.9 near 128 degrees, which takes about half a second at 250 degrees
				// per second.
				if (_nazoChar.transform.localRotation.y > 0.9f) {

					Destroy (_nazoChar);

					_move = 3;

				}

				break;

			//キャラ登場
			case 3:

				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE65");

				//キャラ呼び出し
				string pre = PrefabName.PrefabName_Set (_charNam);

				GameObject prefab = (GameObject)Resources.Load (pre);

				GameObject charOb = Instantiate (prefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;

				//親子化
				charOb.transform.parent = gameObject.transform;

				charOb.transform.rotation = Quaternion.Euler (0, 180, 0);

				charOb.transform.localPosition = new Vector3 (0, 0, 0);

				charOb.transform.localScale = new Vector3 (1, 1, 1);

				_particle.SetActive (true);

				//sん在判定
				_charPut = charOb;

				//新キャラかどうかでコイン出す
				if (_charNew) {

					Invoke ("new_set", 0.5f);

				} else {

					Invoke ("coin_set", 1f);

				}

				_move = 0;

				//星の何個目
				int star = _charStar - 1;

				// _charStar must be at least 1 and no larger than the _star array. A value of 2
				// lights _star[1].
				_star [star].SetActive (true);

				//なまえ
				_char_name.text = Item_Date.Char_Name [_charNam];

				break;


		}

	}

	//NEWシール
	void new_set()
	{

		_newSprite.SetActive (true);

	}

	//コイン出現
	void coin_set()
	{

		_coinObj.SetActive (true);

	}

}
