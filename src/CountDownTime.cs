/*
 * Reads a start time saved in PlayerPrefs under "Key" as DateTime.ToBinary text and writes it
 * back, so the first run's time is kept on later runs.
 */
using UnityEngine;
using System;
// System名前空間にあるDataTime構造体を使用するため

public class CountDownTime : MonoBehaviour
{

    DateTime _start_Time;


	// Use this for initialization
	void Start ()
	{
        date_set();
	}

    /// <summary>
    /// 日付設定
    /// </summary>
    void date_set()
    {
        string strNow = DateTime.Now.ToBinary().ToString();
        //前回格納されていた時刻データを取得               
        string strOld = PlayerPrefs.GetString("Key", strNow);

        // 取り出したセーブデータを日時に変換
        _start_Time = DateTime.FromBinary(System.Convert.ToInt64(strOld));
        Debug.Log("保存時刻" + _start_Time + "現在時刻" + DateTime.Now);



        //時間の比較
        time_chk();



        //開始時刻の日時を保存  
        PlayerPrefs.SetString("Key", _start_Time.ToBinary().ToString());
    }


    void time_chk()
    {

    }


   
	// Update is called once per frame
	void Update ()
    {

        
       
    }
}
