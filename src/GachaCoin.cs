/*
 * Moves a reward coin. An impulse flings it at Start, and once it lands on an object tagged Dai it
 * spins for _time_cnt_Max seconds. Coin_Hit then switches it to flying toward the cached target,
 * where it reports to the coin manager and destroys itself. A tap can call Coin_Hit earlier,
 * skipping the landing and the spin.
 */
using UnityEngine;

public class GachaCoin : MonoBehaviour {

	//コインマネージャー
	[SerializeField] CoinManager _coinManager;

	//Rigitbody
	[SerializeField] Rigidbody _rb;

	//初期値
	[SerializeField] float _up;
	[SerializeField] float _right;

	//台とあたった時間
	[SerializeField] float _time_cnt_Max;

	//目標
	[SerializeField] GameObject _targetObj;

	//動作制御
	int _move;

	//時間判定用
	float _time_cnt;

	//目標
	Vector3 _target;

	//あたり判定音
	bool snd_chk;

	// Use this for initialization
	void Start () {

		_rb.AddForce (new Vector3 (_right, _up, 0),ForceMode.Impulse);  

		_target = _targetObj.transform.position;

		CoinKeisanMangaer.Coin_Set (DateManager.Gacha_Daburi);

	}
	
	// Update is called once per frame
	void Update () {

		switch (_move) {

			case 0:break;

			case 1:

				transform.Rotate (new Vector3 (0, 130, 0) * Time.deltaTime);

				_time_cnt += Time.deltaTime;

				if (_time_cnt > _time_cnt_Max) {

					Coin_Hit ();

				}

				break;

			case 2:

				transform.Rotate (new Vector3 (0, 180, 0) * Time.deltaTime);

				// A zero _target stops movement and marks the arrival as already handled.
				if (_target != Vector3.zero) {

					transform.position = Vector3.MoveTowards (transform.position, _target, 5f * Time.deltaTime);

					float dis = Vector3.Distance (transform.position, _target);

					if (0.01 > dis) {

						_target = Vector3.zero;

						_coinManager.Coin_Set (DateManager.Gacha_Daburi);

						Destroy(gameObject);

					}

				}

				break;

		}

	}

	void OnCollisionEnter(Collision col)
	{

		if (_move == 0) {

			GameObject chk = col.gameObject;

			if (chk.tag == "Dai") {

				_move = 1;

			}

		}

	}
	public void Coin_Hit()
	{

		_move = 2;

		if (!snd_chk) {

			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE6");

			snd_chk = true;

		}

		// Removing the Rigidbody stops gravity and collisions from fighting MoveTowards during the
		// flight to the target.
		Destroy (_rb);

	}

}
