/*
 * Splits a size in mm into m, cm and mm, and finds the katamari level a size has reached.
 */

public class KmMCmString {

		//mmを　m　cm　mmに分ける　(lvに関係なく同じ)
		public static int[] Henkan(int size, int lv){
				return new int[]{ size / 1000, size % 1000 / 10, size % 10 };
		}

		//大きさが届いている一番上の塊lv
		public static int Katamari_StgLv(int size){
				int lv = 0;
				for (int i = 0; i < Item_Date.Katamari_Lv_mm.Length; i++) {
						if (size >= Item_Date.Katamari_Lv_mm [i]) {
								lv = i;
						}
				}
				return lv;
		}

}
