/*
 * Stateless static helpers: in-place shuffles driven by UnityEngine.Random, comma and zero-padded
 * number strings, list copies, and splitting seconds into hours, minutes and seconds.
 */
using System.Collections.Generic;
using UnityEngine;

//独自造語（小文字やsが訳わからん）
public class MyFunction {

		//int配列のシャッフル
		//ref使わすに応用して一回ぶんソートした。
		static public int[] ShuffleIntAry(int[] ary){
				// Does one random swap per element, changes the array in place and returns the
				// same reference; an empty array is left untouched.
				foreach (int item in ary) {
						int ran_1 = Random.Range (0, ary.Length);
						int ran_2 = Random.Range (0, ary.Length);
						int tmp = ary [ran_1];
						ary [ran_1] = ary [ran_2];
						ary [ran_2] = tmp;
				}
				return ary;
		}

		//int リストのシャッフル
		//（リストはrefが見当たらなかった）
		static public List<int> ShuffleIntList(List<int> ary){
				// Uses the same swap loop as the array version, so the caller's list itself is
				// reordered and then returned.
				foreach (int item in ary) {
						int ran_1 = Random.Range (0, ary.Count);
						int ran_2 = Random.Range (0, ary.Count);
						int tmp = ary [ran_1];
						ary [ran_1] = ary [ran_2];
						ary [ran_2] = tmp;
				}
				return ary;
		}

		//コメ
		static public string Comma (int n)
		{
				string str = n + "";
				string out_str = "";
				bool flg = false;
				// mod is the digit count of the leading group and k the number of full three-digit
				// groups; e.g. 1234567 gives mod 1 and k 2, then "1," + "234" + "," + "567" =
				// 1,234,567.
				int mod = str.Length % 3;
				int k = str.Length / 3;

				int ketasuu = 0;
				// Three or fewer digits need no separator and are returned unchanged.
				if (str.Length > 3) {
						if (mod != 0) {
								out_str = str.Substring (0, mod) + ",";
						}

						do {
								int moji = (ketasuu * 3 + mod);
								out_str += str.Substring (moji, 3);
								ketasuu++;
								if (ketasuu == k) {
										flg = true;
								} else {
										out_str += ",";
								}
				
						} while(flg == false);
				} else {
						out_str = str;
				}
				return out_str;
		}


		//6桁数字に　0あげたげて文字で返す
		static public string Suuji10(int nam){
				string moji;

				// Values below 10 get three zeros and others get two, so 7 becomes 0007 and 42
				// becomes 0042.
				if (nam < 10) {
						moji = "000" + nam.ToString ();
				} else {
						moji = "00" + nam.ToString ();
				}
				return moji;
		}

		//桁数字に　0あげたげて文字で返す
		static public string Suuji2(int nam){
				string moji;

				// Pads single digits to two characters, e.g. 5 becomes 05; larger values pass
				// through as they are.
				if (nam < 10) {
						moji = "0" + nam.ToString ();
				} else {
						moji = nam.ToString ();
				}
				return moji;

		}

		//debug ここから
		static public void DebugInt(int[] nam){
				string PlayerMesse = string.Empty;
				for (int i = 0; i < nam.Length; i++) {
					
						PlayerMesse += nam [i].ToString () + ",";
				}
		}

		static public void DebugBool(bool[] nam){
				string PlayerMesse = string.Empty;
				for (int i = 0; i < nam.Length; i++) {
						PlayerMesse += nam [i].ToString () + ",";
				}
		}

		static public void DebugListInt(List<int> nam){
				string PlayerMesse = string.Empty;
				for (int i = 0; i < nam.Count; i++) {
						PlayerMesse += nam [i].ToString () + ",";
				}
		}

		static public void DebugListFloat(List<float> nam){
				string PlayerMesse = string.Empty;
				for (int i = 0; i < nam.Count; i++) {
						PlayerMesse += nam [i].ToString () + ",";
				}
		}

		//debug ここまで






		//文字列と数値を入れて 01などという文字列を作ります。
		static public string SuujiZero(string name,int n,int nam){
				string Taiou = name;
				string str = nam+"";
				// zero is the number of zeros needed to reach n digits; e.g. name "s", n 3 and nam
				// 7 give s007, and when nam already has n or more digits no zeros are added.
				int zero = n - str.Length;
				
				for (int i = 0; i < zero; i++) {
						Taiou += "0";
				}
				Taiou += nam;
				
				return Taiou;
		}

		//int 型のlistを　引数をリストのvalueをindexに入れた同じindexの持つ配列をかえす
		static public List<int> ListCopyInt(List<int> motoList){
				int cnt = motoList.Count;
				// Builds a new list with the same values in the same order, so later changes to
				// the copy leave the source list alone.
				List<int> goal = new List<int>();
				for (int i = 0; i < cnt; i++) {
						goal.Add (motoList[i]);
				}
				return goal;
		}

		static public List<float> ListCopyFloat(List<float> motoList){
				int cnt = motoList.Count;
				List<float> goal = new List<float>();
				for (int i = 0; i < cnt; i++) {
						goal.Add (motoList[i]);
				}
				return goal;
		}

		static public List<string> ListCopyString(List<string> motoList){
				int cnt = motoList.Count;
				List<string> goal = new List<string>();
				for (int i = 0; i < cnt; i++) {
						goal.Add (motoList[i]);
				}
				return goal;
		}


		//秒数から
		public static int[] TimeSecond(int nam)
		{
				int[] ParamMoji = new int[3];
				
				// Index 2 holds hours, 1 minutes and 0 seconds; e.g. 3725 gives {5, 2, 1}.
				ParamMoji[2] = nam / (60 * 60);
				nam = nam % (60 * 60);
				
				ParamMoji[1] = nam / 60;
				nam = nam % 60;
				
				ParamMoji[0] = nam;
				
				return ParamMoji;
		}


}
