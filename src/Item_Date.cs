/*
 * The game's fixed data: items, katamari levels, coins, prices, stage times and goals, planet
 * names and characters. Item names and sizes are built once from a short list of base names.
 */

public class Item_Date {

		//アイテム名
		public static string[] Item_Name;
		//アイテムの大きさ(mm)
		public static int[] Item_Point;
		//巻き込める塊のlv
		public static int[] Item_Lv;

		//塊lvの始まる大きさ(mm)　lv0～18
		public static int[] Katamari_Lv_mm = {10,30,50,100,200,350,500,800,1200,1800,2500,3500,5000,7000,10000,14000,20000,30000,50000};
		//塊lvのスケール
		public static float[] KatamariScale = {0.8f,1f,1.2f,1.4f,1.7f,2f,2.4f,2.8f,3.3f,3.9f,4.6f,5.4f,6.3f,7.4f,8.7f,10.2f,12f,14f,16.5f};

		//リザルトのコイン　最後のlv1～18
		public static int[] Coin_Kihon = {0,10,20,30,40,50,60,70,80,90,100,110,120,130,140,150,160,170,180};
		/// <summary>
		/// Parallel to Coin_Kihon and Katamari_Lv_mm, with 19 entries each.
		/// </summary>
		public static float[] Coin_Kakeru = {0f,0.8f,0.6f,0.35f,0.2f,0.13f,0.1f,0.07f,0.05f,0.036f,0.028f,0.021f,0.016f,0.012f,0.009f,0.0068f,0.005f,0.0035f,0.0022f};

		//レベルアップの値段　lv1～7
		public static int[] LvUp_Katamari = {0,100,200,300,500,800,1200,2000};
		/// <summary>
		/// Parallel to LvUp_Katamari, with 8 entries each and index 0 left at 0.
		/// </summary>
		public static int[] LvUp_Time = {0,80,150,250,400,650,1000,1600};

		//制限時間(秒)　時間lv1～7
		public static int[] Stage_Time = {0,60,80,100,120,140,160,180};

		//目標の塊lv　惑星1～7
		public static int[] Stage_Mokuhyo = {0,3,5,7,9,11,13,15};

		//惑星名　1～8
		public static string[] Mokuhyou_Wakusei = {"","月","火星","金星","水星","木星","土星","天王星","新シイ星"};

		//キャラ名　0は王子
		public static string[] Char_Name = {"王子","タロウ","ハナコ","ケンタ","ユキ","ソラ","リク","モモ","シカオ","ミオ","レン","ナナ","ハル","アオイ","コタロウ","サクラ","ダイチ","ヒカリ","ツバサ","マメ","ポン","キキ","ゴロウ","シオン"};
		//レア度　1～3
		public static int[] Char_Rare = {1,1,1,1,2,1,1,2,3,1,2,1,1,2,3,1,2,1,2,3,1,2,3,3};

		//日用品　8個ずつ小さい順
		static string[] _kihon = {"画びょう","ボタン","ビー玉","クリップ","サイコロ","キャンディ","消しゴム","ゆびわ","びんのふた","電池","ゴルフボール","みかん","りんご","マグカップ","スマホ","えんぴつ","本","くつ","ぬいぐるみ","やかん","ラジオ","ダンボール","いす","テレビ","自転車","冷蔵庫","ベッド","ソファ","ボート","車","木","バス","家","トラック","電車","くじら","飛行機","ビル","船","タワー"};

		//名前のあるアイテム
		static int[] _tokubetu_no = {77,78,79,84,80,81,82,83,148,188,189,190,204,205,206,242,243,245,251,252,253,254,255,308,309,310,311,312,313,314};
		/// <summary>
		/// Paired with _tokubetu_no by index, with 30 entries each.
		/// </summary>
		static string[] _tokubetu_name = {"サボテン","植木","盆栽","観葉植物","ランプ","電気スタンド","標識","看板","目覚まし時計","金のトロフィー","銀のトロフィー","銅のトロフィー","インジケーター赤","インジケーター黄","インジケーター青","雑誌","週刊誌","まんが雑誌","ゲーム機","携帯ゲーム機","ゲームソフト","アーケードゲーム","ボードゲーム","未確認物体","巨大な植物","巨大な学習机","巨大なほうき","巨大なびん","巨大なおけ","巨大なバケツ"};

		/// <summary>
		/// The static constructor runs once, before Item_Date is first used, so the three arrays
		/// are filled before anything reads them.
		/// </summary>
		static Item_Date(){
				// _kihon holds 40 names times 8 variants, so i / 8 never passes index 39.
				int max = 315;
				Item_Name = new string[max];
				Item_Point = new int[max];
				Item_Lv = new int[max];

				for (int i = 0; i < max; i++) {
						// For example, i 10 gives the second base name followed by 3.
						Item_Name [i] = _kihon [i / 8] + (i % 8 + 1);
						//5mmから約29mまで
						Item_Point [i] = (int)(5 * System.Math.Pow (1.028, i));
						//大きさより大きい塊lv
						int lv = 0;
						// The loop counts the level starts the size has reached, stopping at level
						// 18. A size of 5 gives level 0; a size of 30 passes 10 and 30, stops at
						// 50, and gives level 2.
						while (lv < Katamari_Lv_mm.Length - 1 && Item_Point [i] >= Katamari_Lv_mm [lv]) {
								lv++;
						}
						Item_Lv [i] = lv;
				}

				// Runs after the loop, so only the names at these indices change, while their
				// sizes and levels stay as computed.
				for (int i = 0; i < _tokubetu_no.Length; i++) {
						Item_Name [_tokubetu_no [i]] = _tokubetu_name [i];
				}
		}

}
