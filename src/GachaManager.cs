/*
 * The gacha scene. A pull pays for one or five characters and sets the katamari rolling; when it
 * hits the wall, Katamari_End draws the characters and opens the reveal scene.
 */
using UnityEngine;

public class GachaManager : MonoBehaviour
{
    [SerializeField] private CoinManager _coinManager;
    [SerializeField] private Rigidbody _katamariRb;

    // 転がっているか
    private bool _move;

    // 転がる速さ
    private float _speed = 5f;

    // ガチャボタン　kai:1か5回
    public void Btn_Gacha(int kai)
    {
        int nedan = DateManager.Gacha_Nedan * kai;
        if (_move || DateManager.Item_Coin < nedan) return;

        _move = true;
        CoinKeisanMangaer.Coin_Set(-nedan);
        _coinManager.Coin_Set(-nedan);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        DateManager.Gacha_kai = kai;

        // 壁に向かって転がす
        _katamariRb.isKinematic = false;
        _katamariRb.velocity = Vector3.forward * _speed;
    }

    // 壁に当たったらキャラを引く
    public void Katamari_End()
    {
        DateManager.Gacha_List.Clear();
        DateManager.Gacha_New.Clear();
        for (int i = 0; i < DateManager.Gacha_kai; i++)
        {
            int c = DateManager.Char_Gacha_List[Random.Range(0, DateManager.Char_Gacha_List.Count)];
            DateManager.Gacha_List.Add(c);
            DateManager.Gacha_New.Add(DateManager.Char_Get[c] == 0);
            DateManager.Char_Get[c]++;
        }
        DateManager.ScreenChange(6);
    }

    public void Btn_Back()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        DateManager.ScreenChange(4);
    }
}
