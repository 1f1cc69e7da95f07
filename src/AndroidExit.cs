/*
 * Quits the app when the Android back button, which Unity reports as the Escape key, is held;
 * Update checks this every frame.
 */
using UnityEngine;

public class AndroidExit : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

        android_Exit();
    }

    /*
     * androidの時アプリ終了する
     */
    void android_Exit() {
        if(Application.platform ==RuntimePlatform.Android) {

            // 「escapeキー」を押したときの処理
            if (Input.GetKey(KeyCode.Escape))
            {
                // アプリケーションを終了する
                Application.Quit();
            }
        }
    }

}
