/*
 * Each frame turns the enemy part of the way toward the assigned player and moves it forward along
 * its own facing, so it curves in to chase the player.
 */
using UnityEngine;

public class TekiMangaer : MonoBehaviour {

    [SerializeField]
    private Transform _player;

    private Transform player;
    private float speed = 10.0f;
    private float rotationSmooth = 10.0f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // プレイヤーのポジションベクトルと敵のポジションベクトルの差から向きの向きのベクトルを計算し
        // Quaternion.LookRotation で向きを四次元ベクトル（クォータニオン）に変換して└
        // それを Quaternion.Slerp で補間し、
        // transform.rotation に代入し、トランスフォームの向きを変更する。
        Quaternion rotation = Quaternion.LookRotation(_player.position - transform.position);
        // At 60 frames per second the factor is about 0.17, covering a sixth of the remaining
        // angle each frame.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationSmooth);

        // 敵の移動処理
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
}
