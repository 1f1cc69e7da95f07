/*
 * On its first collision, this body joins the other body with a CharacterJoint that has the
 * configured break limits, and one second later it turns kinematic.
 */
using UnityEngine;

public class StickBall : MonoBehaviour {
		CharacterJoint myJoint;

		[SerializeField]private float force;
		[SerializeField]private float torque;

    // Use this for initialization
    void Start ()
		{
				
		}
    
	// Update is called once per frame
		void Update ()
		{
				
		}

		void OnCollisionEnter(Collision col)
		{
				//再読み込み防止
				if (myJoint == null) {
					
						//CharacterJointをつける
						myJoint = gameObject.AddComponent<CharacterJoint> ();

						//連結先、相手のリジdボディ
						myJoint.connectedBody = col.rigidbody;

						Invoke ("kinematic_end", 1f);

						myJoint.breakForce = force;
						myJoint.breakTorque = torque;
				}
		}

		void kinematic_end()
		{
				gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		}
}
