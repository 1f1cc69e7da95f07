/*
 * Hit_Obj destroys this item's whole object, not only this component.
 */
using UnityEngine;

// ステージのダッシュアイテム
public class DashItem_Mangaer : MonoBehaviour
{
    // 塊に当たったら消える
    public void Hit_Obj()
    {
        Destroy(gameObject);
    }
}
