/*
 * Shows the player's coins. Start shows DateManager.Item_Coin; Coin_Set adds each change it is
 * told of to the shown count, so a coin counted later shows when it arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinManager : MonoBehaviour
{
    [SerializeField] private Text _coinText;
    private int _coin;

    void Start()
    {
        _coin = DateManager.Item_Coin;
        coin_text();
    }

    public void Coin_Set(int nam)
    {
        _coin = Mathf.Clamp(_coin + nam, 0, DateManager.Item_Coin_Max);
        coin_text();
    }

    private void coin_text()
    {
        _coinText.text = MyFunction.Comma(_coin);
    }
}
