/*
 * A balloon that asks KoukokuGetManger to pick its coins on Start, and hides its object when
 * Koukoku_Riset is called.
 */
using UnityEngine;

// ステージセレクトの気球
public class Btn_CoinGet : MonoBehaviour
{
    [SerializeField] private KoukokuGetManger _koukokuGetManger;

    void Start()
    {
        // もらえるコインを決める
        _koukokuGetManger.Coin_Set();
    }

    // 広告を見たら気球を消す
    public void Koukoku_Riset()
    {
        gameObject.SetActive(false);
    }
}
