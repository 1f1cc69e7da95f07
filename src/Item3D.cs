/*
 * Shows one object from _item at a time. Item_Put hides the previously shown one, then activates
 * index nam and remembers it. An index at or past the array length, or a null slot, only logs, and
 * nothing is left shown.
 */
using UnityEngine;

public class Item3D : MonoBehaviour {
	[SerializeField]
	GameObject[] _item;
	GameObject _maeItem;
	// Use this for initialization
	void Start () {
	
	}
	
	public void Item_Put(int nam){
		if (_maeItem != null)
		{
			_maeItem.SetActive(false);
		}
		if (nam < _item.Length)
		{
			if(_item[nam]!=null)
			{
				_item[nam].SetActive(true);
				_maeItem = _item[nam];
			}
			else
			{
				Debug.Log("エラー：オブジェクト参照がない" + nam);
			}
		}
		else
		{
			Debug.Log("エラー：アイテムなし番号" + nam);
		}
	}
}
