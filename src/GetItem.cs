/*
 * Slides this UI element between two local positions. Feed_In_Start sends it toward _in at _speed
 * units per second. Once it arrives, Update counts down _taiki_max seconds and then sends it back
 * to _out. A _target of Vector2.zero means idle, so zero can't be used as a destination.
 */
using UnityEngine;

public class GetItem : MonoBehaviour {
	Vector2 _target;
	[SerializeField]
	Vector2 _in=new Vector2(-190,-198);
	[SerializeField]
	Vector2 _out=new Vector2(-447,-198);
	[SerializeField]
	float _speed=400.0f;
	float _taiki_cnt=0.0f;
	float _taiki_max = 2.5f;
	bool _taiki_chk = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(_target!=Vector2.zero){
			transform.localPosition=Vector2.MoveTowards(transform.localPosition,_target,_speed*Time.deltaTime);
			float dis=Vector3.Distance(transform.localPosition,_target);
			if(0.01>dis){
				_target=Vector2.zero;
				// This is true only on arrival after Feed_In_Start. Arriving at _out leaves
				// _taiki_cnt below zero, so no new wait starts there.
				if(_taiki_cnt==_taiki_max)
				{
					_taiki_chk = true;
				}
			}
		}//targetエンド
		else if(_taiki_chk)
		{
			_taiki_cnt -= Time.deltaTime;
			if (_taiki_cnt < 0)
			{
				_taiki_chk = false;
				_target = _out;
			}
		}
	}//アプエンド
	public void Feed_In_Start(){
		_target=_in;
		_taiki_cnt = _taiki_max;
	}
	void feed_Out_Start(){
		_target=_out;
		Debug.Log("フェードアウト");
	}
}
