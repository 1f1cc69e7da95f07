/*
 * Keeps the camera at a fixed offset from the target every frame. Camera_Move scales that offset
 * by the new scale divided by the scale of the starting katamari level.
 */
using UnityEngine;

// 塊を追いかけるカメラ
public class CameraTargetMove : MonoBehaviour
{
    [SerializeField] private GameObject _target;

    private Vector3 _startOffset;
    private Vector3 _offset;
    private float _startScale;

    void Start()
    {
        _startOffset = transform.position - _target.transform.position;
        _offset = _startOffset;
        _startScale = Item_Date.KatamariScale[GameMangaer.Katamari_Lv];
    }

    void Update()
    {
        transform.position = _target.transform.position + _offset;
    }

    // 塊が大きくなったら離れる
    public void Camera_Move(float scale)
    {
        // For example, starting at level 0 (scale 0.8), a scale of 1.6 doubles the offset.
        _offset = _startOffset * (scale / _startScale);
    }
}
