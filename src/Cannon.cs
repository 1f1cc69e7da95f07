/*
 * Left click spawns the prefab as a child at this object's origin and launches it along the main
 * camera ray through the pointer.
 */
using UnityEngine;

public class Cannon : MonoBehaviour {
		[SerializeField] private GameObject prefab;

		[SerializeField]private float power = 10f;

    // Use this for initialization
    void Start ()
		{
				
		}
    
	// Update is called once per frame
		void Update ()
		{
				if (Input.GetMouseButtonDown (0)) {
						GameObject tama = LoadBullet ();

						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

						Vector3 direction = ray.direction.normalized;

						// The direction is normalized, so the launch speed is exactly power; the
						// prefab needs a Rigidbody for this line to work.
						tama.GetComponent<Rigidbody> ().velocity = direction * power;
				}
		}

		//ロード
		GameObject LoadBullet()
		{
				//プレハブから出現
				GameObject obj = Instantiate (prefab) as GameObject;

				//オブジェクトを自分につける
				obj.transform.parent = gameObject.transform;

				//座標をゼロに
				obj.transform.localPosition = Vector3.zero;

				return obj;
		}
}
