/*
 * Holds all player progress in static fields, loads it from PlayerPrefs at start or writes
 * defaults on the first run, and saves everything when the app pauses or quits. Awake fixes the
 * frame rate, chooses the language and share text, and keeps the object across scenes. Start then
 * loads and sets LoadCheck, which other code can poll before it reads the data. Gacha_Set builds
 * the weighted lottery pool from character rarity, and ScreenChange stops the music, toggles ads
 * and fades to a scene chosen by number.
 */
using System.Collections.Generic;
using UnityEngine;


public class DateManager : MonoBehaviour {
		public static int Snd;
		public static int ReviewCnt;
		public static int VarNam;

		public static int  Opning_Story;	//どこまでストーリー進んだか？

		public static int[] Katamari_Date;

		/// <summary>
		/// Length of both item catalogue arrays, used by the defaults, by loading and by saving
		/// alike.
		/// </summary>
		private int item_Zukan_All = 500;

		//全ステージクリアしたか
		public static int[] Stg_Clear;

		//ハイスコアー
		public static int Best_Score;

		//アイテム図鑑
		public static int[] Item_Zukan_Cnt;

		//投げ銭獲得数
		public static int[] Item_Zukan_New;

		//所持コイン
		public static int Item_Coin;


		//取得キャラ
		public static int[] Char_Get;
		//新キャラ
		public static int[] Char_New;

		public static bool Rizarud_chk;
		public static int Katamari_saize;
		public static int Katamari_Saigo_Lv;

		//ガチャ回数
		public static int Gacha_kai = 0;


		public static List<int> Gacha_List = new List<int>();
		public static List<bool> Gacha_New = new List<bool>();



		/// <summary>
		/// Becomes true only at the end of Start, after the data has been loaded or initialized.
		/// </summary>
		public static bool LoadCheck = false;
		public static int Opning_cnt_max = 10;



		public static int Lv_Max = 7;
		public static int Stg_Max = 7;
		public static int Item_Coin_Max = 99999;
		/// <summary>
		/// Length of the character arrays, so saved character data is read back at this length.
		/// </summary>
		public static int Char_Max = 24;
		/// <summary>
		/// Recomputed by Gacha_Set and saved, because loading needs it to know how many pool
		/// entries to read.
		/// </summary>
		public static int Char_Gacha_Max = 0;

		//レビュー
		public static string ReviewAndroid = "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER\n";
		public static string ReviewIOS = "https://itunes.apple.com/jp/app/idAPP_ID_PLACEHOLDER?l=ja&ls=1&mt=8";
		public static int ReviewMax = 20;

		public static string WallAndroid = "http://ads.example/39/WallAndroid.html";
		public static string WalliOS = "http://ads.example/39/WalliOS.html";
		public static string NewUrlAndroid = "http://ads.example/39/NewAppsAndroid.html";
		public static string NewUrliOS = "http://ads.example/39/NewAppsiOS.html";

		public static int Katamari_Lv_Max = 18;
		public static int Stg_Serect = 1;
		

		//使用キャラ
		public static int Char_Serect;



		//ガチャ課金額
		public static int Gacha_Nedan = 200;
		//ガチャ連続投下額
		public static int Gacha_Daburi = 10;

		//ガチャリスト
		public static List<int> Char_Gacha_List;
		//ミッションのリスト 最低5つはあるよ
		private int stg_misson_max = 5;
		public static int[] Stg_Misson;

		//チュートリアル  とりあえず簡易で
		private int _tutorial_Max = 7;
		public static int[] Tutorial;
		//回収用
		public static int New_Wakusei= 0;

		//通貨
		public static string Coin_tuuka = "C";
    /// <summary>
    /// 0 when the system language is Japanese, 1 for any other language; set in Awake.
    /// </summary>
    public static int Word = 0;

		//移動中にチェックを入れて「答え、広告いらない」にするよ　シーン切り替わるとfalseだよ
		public static bool Ad_move = false;

		//ツイート用
		public static string TweetTitle1;
		public static string TweetTitle2;
		public static string TweetCommon = string.Empty;


		//日本語か　英語かでつぶやきの文章を変える
	void Awake()
	{
				//とりあえず一番早いタイミングでフレームレートを固定して、目が疲れないように
				QualitySettings.vSyncCount = 0;
				// vSyncCount must be 0 for targetFrameRate to take effect.
				Application.targetFrameRate = 60; //60フレームで動かす

			// The object survives scene loads, so its pause and quit handlers save in every scene.
			DontDestroyOnLoad (this);

        //日本語かそうではないか
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            Word = 0;
        }
        else {
            Word = 1;
        }

				// This must run after Word is set, because Word chooses the text.
				tweetSet ();

	}

		void tweetSet(){
				//日本語か　英語かでつぶやきの文章を変える
				if (Word == 0) {
						TweetTitle1 = "[惑星を作ろう！みんなの塊魂]http://short.example/app\n #カタログIP http://short.example/catalog";
						TweetTitle2 = string.Empty;
				} else {
						TweetTitle1 = string.Empty;
						TweetTitle2 = string.Empty;
				}
		}

	// Use this for initialization
	void Start ()
	{
				
				Debug.logger.logEnabled = false;

				//ローカルデータ読み込み動き
				int first_check_num = PlayerPrefs.GetInt ("flg");
				// Only Data_syoki writes 1 to flg, so any other value, including the 0 PlayerPrefs
				// returns for a key that does not exist, counts as a first run and defaults are
				// written.
				if (first_check_num == 1) {
						data_load ();
				} else {
						Data_syoki ();
				}
				
				LoadCheck = true;
		}

		void test_date(){
		}
	
	//中身は　いらない　データをリセットするときに使う
		public void Data_syoki()
	{
				//設定新たにする

				VarNam = 2;
				ReviewCnt = 0;
				Snd = 1;
				Best_Score = 0;

				//各種設定項目
				//レベル　spストア
				Katamari_Date = new int[]{1,1,1,0,0};

				Stg_Clear = new int[]{1,1,0,0,0,0,0,0};
				Best_Score = 0;

				//どこまでストーリー進んだか？
				Opning_Story = 0;

				Item_Zukan_Cnt = hairetu_set (0,item_Zukan_All);
				Item_Zukan_New = hairetu_set (0,item_Zukan_All);

				Item_Coin = 0;
				Char_Get = hairetu_set (0,Char_Max);
				// Character 0 starts owned and is also the selected character.
				Char_Get [0] = 1;

				Char_New = hairetu_set (0,Char_Max);

				Char_Serect = 0;

				Stg_Misson = hairetu_set (0,stg_misson_max);

				Tutorial = hairetu_set (0,_tutorial_Max);

				// The pool depends only on Item_Date.Char_Rare, so it is rebuilt here and then
				// saved with everything else.
				Gacha_Set ();

				// The flag is set before DateSaveAll, so its PlayerPrefs.Save commits the flag
				// together with the defaults.
				PlayerPrefs.SetInt ("flg", 1);

				//１回セーブしておくよ
				DateSaveAll ();

	}
		/// <summary>
		/// Returns a new array holding cnt copies of nam; cnt 0 gives an empty array.
		/// </summary>
		int[] hairetu_set(int nam,int cnt)
	{

				int[] ParamMoji = new int[cnt];
				
				for (int i = 0; i < cnt; i++) {
						ParamMoji [i] = nam;
				}
				return ParamMoji;
	}


		string[] hairetu_set_string(int cnt)
	{
				string[] ParamMoji = new string[cnt];
				for (int i = 0; i < cnt; i++) {
						ParamMoji [i] = string.Empty;
				}
				return ParamMoji;
	}



//ガチャのセットする関数
		static public void Gacha_Set(){
				Char_Gacha_List = new List<int> ();

				// Index 0 is skipped. Each character i is added 4 minus its rarity times, so
				// rarity 1 appears three times and rarity 3 once, and rarity 4 or higher adds
				// nothing and can never be drawn.
				for (int i = 1; i < Item_Date.Char_Rare.Length; i++) {
						//虹属性以外だけを通すよ
						int n = (4 - Item_Date.Char_Rare [i]);
						for (int ii = 0; ii < n; ii++) {
								Char_Gacha_List.Add (i);
						}
				}

				Char_Gacha_Max = Char_Gacha_List.Count;

		}


//ここから ローカルデータ　下のローカルセーブから　諸々含め、統合部分に！

		private void data_load()
	{

				// Each read uses the key DateSaveAll writes; a key that does not exist yields 0,
				// and arrays are read at fixed lengths through DateSaveLoad.
				VarNam = PlayerPrefs.GetInt ("verNam");
				
				ReviewCnt = PlayerPrefs.GetInt ("reviewCnt");
				Snd = PlayerPrefs.GetInt ("snd");

				Katamari_Date = DateSaveLoad.Load_Int ("katamari_Date",5);

				Stg_Clear = DateSaveLoad.Load_Int ("stg_Clear",Stg_Max + 1);
				
				Best_Score = PlayerPrefs.GetInt ("best_Score");



				//どこまでストーリー進んだか？
				Opning_Story = PlayerPrefs.GetInt ("opning_Story");

				Item_Zukan_Cnt = DateSaveLoad.Load_Int ("item_Zukan_Cnt",item_Zukan_All);
				Item_Zukan_New = DateSaveLoad.Load_Int ("item_Zukan_New",item_Zukan_All);

				Item_Coin = PlayerPrefs.GetInt ("item_Coin");
				Char_Get = DateSaveLoad.Load_Int ("char_Get",Char_Max);
				Char_New = DateSaveLoad.Load_Int ("char_New",Char_Max);

				// The pool length must be read before the pool, because Load_Int_List reads
				// exactly that many entries.
				Char_Gacha_Max = PlayerPrefs.GetInt ("char_Gacha_Max");
				Char_Gacha_List = DateSaveLoad.Load_Int_List ("char_Gacha_List" ,Char_Gacha_Max);


				Char_Serect = PlayerPrefs.GetInt ("char_Serect");

				Stg_Misson = DateSaveLoad.Load_Int ("stg_Misson",stg_misson_max);

				Tutorial = DateSaveLoad.Load_Int ("tutorial",_tutorial_Max);

	}


	private void DateSaveAll()
	{
				// Writes each field under the key data_load reads; array fields are spread over
				// one key per element.
				PlayerPrefs.SetInt ("verNam", VarNam);
				
				PlayerPrefs.SetInt ("reviewCnt", ReviewCnt);
				PlayerPrefs.SetInt ("snd", Snd);

				DateSaveLoad.Save_Int ("katamari_Date", Katamari_Date);

				DateSaveLoad.Save_Int ("stg_Clear", Stg_Clear);

				PlayerPrefs.SetInt ("best_Score", Best_Score);


				//どこまでストーリー進んだか？
				PlayerPrefs.SetInt ("opning_Story", Opning_Story);

				DateSaveLoad.Save_Int ("item_Zukan_Cnt", Item_Zukan_Cnt);
				DateSaveLoad.Save_Int ("item_Zukan_New", Item_Zukan_New);

				PlayerPrefs.SetInt ("item_Coin", Item_Coin);
				DateSaveLoad.Save_Int ("char_Get", Char_Get);
				DateSaveLoad.Save_Int ("char_New", Char_New);

				PlayerPrefs.SetInt ("char_Gacha_Max", Char_Gacha_Max);
				DateSaveLoad.Save_Int_List ("char_Gacha_List" ,Char_Gacha_List);

				PlayerPrefs.SetInt ("char_Serect", Char_Serect);

				DateSaveLoad.Save_Int ("stg_Misson", Stg_Misson);

				DateSaveLoad.Save_Int ("tutorial", Tutorial);


				PlayerPrefs.Save ();

	}


//レビューの値だけをレビューのセーブに投下する
		static public void SaveSaveReview(){
				// Only sets the key and does not call PlayerPrefs.Save, so it reaches storage at
				// the next DateSaveAll or when Unity saves on quit.
				PlayerPrefs.SetInt ("reviewCnt", ReviewCnt);
		}


		static public void SaveSnd()
		{
				PlayerPrefs.SetInt ("snd", Snd);
		}



		/// <summary>
		/// Stops the BGM, clears Ad_move, then fades to the scene for stg over 0.2 seconds; any number outside 1 to
		/// 8 only stops the music.
		/// </summary>
		public static void ScreenChange(int stg){
				//背景BGMを全部止める スクリーンチェンジの数時過ぎたら止めて
				BgmManager.Instance.Stop ();
				Ad_move = false;

				float time = 0.2f;
					//シーンを入れます
				switch (stg) {
				case 1:
						//タイトルギャラリー
						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title",time);
						break;

				// The game scene runs without the banner, and case 4 shows it again.
				case 2:
						//メインゲーム
						AdMobManager.bannerView.Hide();
						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Game",time);
						break;

				case 3:
						//ガチャ
						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Gacha",time);
						break;

				case 4:
						// The banner comes back on stage select, and an interstitial is shown
						// first when Katamari_Date[3] is 3 or more, so a value of 2 skips it.
						AdMobManager.bannerView.Show();
						//3回に一回は　広告出して
						if (Katamari_Date [3] >= 3) {
								AdMobManager.interstitial.Show ();
						}

						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Stg_Serect",time);
						break;

				case 5:
						//宇宙世界
						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Space_World",time);
						break;
				case 6:
						//ガチャゲット
						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Gacha_Get",time);
						break;
				case 7:
						//オープニング
						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Opning",time);

						break;


		case 8:
						//親戚の兄弟シーン
						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Itoko",time);
						break;





				default : break;

				}



		}

		void OnApplicationQuit()
		{
			DateSaveAll ();
		}


		void OnApplicationPause(bool pauseStatus)
		{
			// This saves only when the app goes to the background; on mobile a paused app can be
			// killed without a quit callback.
			if (pauseStatus)
			{
				DateSaveAll();
			}
		}




}
