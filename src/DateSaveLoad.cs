/*
 * Stores arrays and lists in PlayerPrefs with one key per element: the prefix plus the index, or
 * for 2D arrays the prefix plus row, underscore and column. Loads take their length from the
 * caller and return 0, 0f or an empty string for absent keys, so the caller has to track saved
 * lengths. The Bild methods log each element with its index.
 */
using System.Collections.Generic;
using UnityEngine;

public class DateSaveLoad : MonoBehaviour {

		//どなたでも使える関数とか　引数毎にもとめる
		public static int[] Load_Int(string moji,int max)
		{
				// Reads keys moji0 through moji(max-1); e.g. prefix tutorial with max 7 reads
				// tutorial0 to tutorial6.
				int[] ParamMoji = new int[max];


				for (int i = 0; i < max; i++) {

						ParamMoji [i] = PlayerPrefs.GetInt (moji+i);
				}
				

				return ParamMoji;
		}

		public static float[] Load_Float(string moji,int max)
		{
				float[] ParamMoji = new float[max];


				for (int i = 0; i < max; i++) {

						ParamMoji [i] = PlayerPrefs.GetFloat (moji+i);
				}
				return ParamMoji;
		}

		public static string[] Load_String(string moji,int max)
		{
				string[] ParamMoji = new string[max];


				for (int i = 0; i < max; i++) {

						ParamMoji [i] = PlayerPrefs.GetString (moji+i);
				}
				return ParamMoji;
		}


		//2次元配列の呼び出し方
		public static int[,] Load_Int_2jigen(string moji,int retu,int gyo)
		{
				// The array is gyo by retu even though the arguments arrive as retu then gyo;
				// element [i,ii] comes from key moji + i + "_" + ii, e.g. map1_2.
				int[,] ParamMoji = new int[gyo,retu];

				for (int i = 0; i < gyo; i++) {
						for (int ii = 0; ii < retu; ii++) {
								ParamMoji [i,ii] = PlayerPrefs.GetInt (moji + i + "_" + ii);
						}
				}
				return ParamMoji;
		}

		public static float[,] Load_Float_2jigen(string moji,int retu,int gyo)
		{
				float[,] ParamMoji = new float[gyo,retu];

				for (int i = 0; i < gyo; i++) {
						for (int ii = 0; ii < retu; ii++) {
								ParamMoji [i,ii] = PlayerPrefs.GetFloat (moji + i + "_" + ii);
						}
				}
				return ParamMoji;
		}

		public static string[,] Load_String_2jigen(string moji,int retu,int gyo)
		{
				string[,] ParamMoji = new string[gyo,retu];

				for (int i = 0; i < gyo; i++) {
						for (int ii = 0; ii < retu; ii++) {
								ParamMoji [i,ii] = PlayerPrefs.GetString (moji + i + "_" + ii);
						}
				}
				return ParamMoji;
		}






		/// <summary>
		/// Uses the same keys as Load_Int but returns a list of exactly max entries; max 0 gives an
		/// empty list.
		/// </summary>
		public static List<int> Load_Int_List(string moji,int max)
		{
				List<int> ParamMoji = new List<int> ();


				for (int i = 0; i < max; i++) {

						ParamMoji.Add(PlayerPrefs.GetInt (moji+i));
				}
				return ParamMoji;
		}

		
		public static void Save_Int(string moji,int[] mydata)
		{
				
				// Writes one key per element and no length key, so the loader must be given the
				// same length back.
				for (int i = 0; i < mydata.Length; i++) {
						PlayerPrefs.SetInt (moji+i, mydata[i]);
				}


		}

		public static void Save_Float(string moji,float[] mydata)
		{
				
				for (int i = 0; i < mydata.Length; i++) {
						PlayerPrefs.SetFloat (moji+i, mydata[i]);
				}
		}

		public static void Save_String(string moji,string[] mydata)
		{
				
				for (int i = 0; i < mydata.Length; i++) {
						PlayerPrefs.SetString (moji+i, mydata[i]);
				}
		}





		//2次元配列の　書き方ローカルに送るぶん
		public static void Save_Int_2jigen(string moji,int[,] mydate,int retu,int gyo)
		{
				
				// Uses the same row, column and key format as Load_Int_2jigen, so the two
				// round-trip when they get the same retu and gyo.
				for (int i = 0; i < gyo; i++) {
						for (int ii = 0; ii < retu; ii++) {
								PlayerPrefs.SetInt (moji + i + "_" + ii, mydate [i,ii]);
						}
				}
		}

		public static void Save_Float_2jigen(string moji,float[,] mydate,int retu,int gyo)
		{
				
				for (int i = 0; i < gyo; i++) {
						for (int ii = 0; ii < retu; ii++) {
								PlayerPrefs.SetFloat (moji + i + "_" + ii, mydate [i,ii]);
						}
				}
		}

		public static void Save_String_2jigen(string moji,string[,] mydate,int retu,int gyo)
		{
				
				for (int i = 0; i < gyo; i++) {
						for (int ii = 0; ii < retu; ii++) {
								PlayerPrefs.SetString (moji + i + "_" + ii, mydate [i,ii]);
						}
				}
		}


		//リストだお
		public static void Save_Int_List(string moji,List<int> mydata){
				// The key format matches Load_Int_List and Load_Int, so a list saved here can be
				// read back as either one.
				for (int i = 0; i < mydata.Count; i++) {
						PlayerPrefs.SetInt (moji+i, mydata[i]);
				}
				
		
		}


	//エラー確認用
		public static int[,] Syoki_Int_2jigen(string moji,int gyo,int retu)
		{


				// Takes gyo then retu, the reverse of the load and save methods, and returns a gyo
				// by retu array of zeros.
				int[ , ] ParamMoji = new int [gyo,retu];

				//初期化
				for (int i = 0; i < gyo; i++) {
						for (int j = 0; j < retu; j++) {
								ParamMoji [i, j] = 0;
						}
				}
				return ParamMoji;
		}


		public static void Bild_Int(int[] a){
				// max holds the length read once, and each element logs as [index]value.
				for (int i = 0, max = a.Length; i < max; i++) {
						Debug.Log ("[" + i + "]" + a [i]);
				}
		}


		public static void Bild_Float(float[] a){
				for (int i = 0, max = a.Length; i < max; i++) {
						Debug.Log ("[" + i + "]" + a [i]);
				}
		}

		public static void Bild_String(string[] a){
				for (int i = 0, max = a.Length; i < max; i++) {
						Debug.Log ("[" + i + "]" + a [i]);
				}
		}






}
