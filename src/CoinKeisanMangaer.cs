/*
 * Adds a signed amount to the shared coin count, then clamps the result between zero and
 * Item_Coin_Max.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinKeisanMangaer : MonoBehaviour {

		public static void Coin_Set(int nam){
				DateManager.Item_Coin += nam;
				if (DateManager.Item_Coin > DateManager.Item_Coin_Max) {
						DateManager.Item_Coin = DateManager.Item_Coin_Max;
				} else if (DateManager.Item_Coin < 0) {
						DateManager.Item_Coin = 0;
				}
		}



}
