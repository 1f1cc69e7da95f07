/*
 * The field nam holds the current item number, and the previous and next buttons change it and
 * redraw. Btn_Input shows the number, has Item3D place the model, and fills in the name and size
 * from Item_Date.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestItemChk : MonoBehaviour {

		[SerializeField]private Text _input;

		[SerializeField]private GameObject _getItem;

		[SerializeField]private GameObject _item;


		[SerializeField]private Item3D _item3d;
		[SerializeField]private Text _nameText;
		[SerializeField]private Text _pointText;

		int nam;

    // Use this for initialization
    void Start ()
	{
		// Moves both display objects to fixed x positions while keeping their y and z.
		_getItem.transform.localPosition = new Vector3 (-198, _getItem.transform.localPosition.y,_getItem.transform.localPosition.z);

		_item.transform.localPosition = new Vector3 (-2.55f, _item.transform.localPosition.y,_item.transform.localPosition.z);

				
	
		}
    
	// Update is called once per frame
		void Update ()
		{
		
		}

		public void Btn_Input(){
				_input.text = nam.ToString ();

				_item3d.Item_Put (nam);

				_nameText.text = Item_Date.Item_Name [nam];

				//ポイントが取得用の変数
				int[] PointMoji = KmMCmString.Henkan (Item_Date.Item_Point [nam], 0);
				
				//ポイントはメートル、センチメートル、ミリメートルだ
				string MyPoint = string.Empty;
				
				// Leading zero units are dropped, with indices 0, 1 and 2 treated as m, cm and mm
				// as the labels show: 1 m 5 cm 3 mm shows all three, 0 m 5 cm shows only cm and
				// mm, and otherwise only mm is shown.
				if (PointMoji [0] >= 1) {
						MyPoint = "<size=22>" + PointMoji [0].ToString () + "m</size><size=20>" + PointMoji [1].ToString () + "cm</size><size=18>" + PointMoji [2].ToString () + "mm</size>";			
				} else if (PointMoji [1] >= 1) {
						MyPoint = "<size=22>" + PointMoji [1].ToString () + "cm</size><size=20>" + PointMoji [2].ToString () + "mm</size>";
				} else {
						MyPoint = "<size=22>" + PointMoji [2].ToString () + "mm</size>";
				}
				
				_pointText.text = MyPoint;
		}


		public void Btn_Mae(){
				nam = Mathf.Clamp (nam - 1, 0, Item_Date.Item_Name.Length - 1);
				Btn_Input ();
		}

		public void Btn_Next(){
				nam = Mathf.Clamp (nam + 1, 0, Item_Date.Item_Name.Length - 1);
				Btn_Input ();
		}



}
