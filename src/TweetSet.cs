/*
 * Shares a screenshot with text from DateManager through SocialConnector. BtnTweet plays a sound
 * effect and captures the screen, then png_save shares the file one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SocialConnector;

/// <summary>
/// シェアするやつのセット
/// </summary>
public class TweetSet : MonoBehaviour {

    GameObject _pre;
    GameObject _obj;
    
	// Use this for initialization
	void Awake () {

        _pre = (GameObject)Resources.Load("Prefabs/TweetSave");


    }


    public void BtnTweet()
    {
        StartCoroutine(Share());

    }
 
    IEnumerator Share()
    {

        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");


        // On mobile a relative name is saved under persistentDataPath, which is where png_save
        // looks; the one-second delay gives the file time to be written.
        Application.CaptureScreenshot("screenShot.png");

        yield return new WaitForEndOfFrame();


        //手抜き
        Invoke("png_save",1);


    }
   
    void save_screen()
    {
    }


    void png_save()
    {
        //シェアテキスト
        string title = DateManager.TweetTitle1;
        string common = DateManager.TweetCommon;

        //写真用
        string path = Application.persistentDataPath + "/screenShot.png";


        SocialConnector.SocialConnector.Share(title, common, path);
    }



}
