/*
 * Moves the object under the mouse while it is dragged, keeping its world Z.
 */
using UnityEngine;

/// <summary>
/// GameObjectをスクリーン座標でドラッグ. カメラから見た、深さはそのままで、XY平面移動させる
/// </summary>
public class ObjMouseDrag : MonoBehaviour
{
    /// <summary>
    /// Unity calls this each frame the button stays held after a press on this object's collider;
    /// the object's screen depth makes ScreenToWorldPoint land on its plane.
    /// </summary>
    private void OnMouseDrag()
    {
        // GameObjectのZ座標をスクリーン座標(Z軸は奥行き)に変換
        Vector3 cameraToObj = Camera.main.WorldToScreenPoint(transform.position);

        // カーソルの座標を、Z軸はGameObjectのままでスクリーン座標に変換
        Vector3 screenPoint;
        screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, cameraToObj.z);

        // 取得したマウスの座標をワールド座標に変換
        Vector3 objPositon = Camera.main.ScreenToWorldPoint(screenPoint);

        // オブジェクト座標のZ座標をワールド座標の値に入れ替え
        objPositon.z = transform.position.z;

        transform.position = objPositon;
    }
}
