/*
 * Hit_Obj destroys this coin's whole object, not only this component.
 */
using UnityEngine;

// ステージのコイン
public class Coin_Manager : MonoBehaviour
{
    // 塊に当たったら消える
    public void Hit_Obj()
    {
        Destroy(gameObject);
    }
}
