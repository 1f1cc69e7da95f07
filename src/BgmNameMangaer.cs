/*
 * Shows "Bgm" followed by the given number on a text for 3 seconds. Start hides the text before
 * the first call.
 */
using UnityEngine;
using UnityEngine.UI;

// 曲名の表示
public class BgmNameMangaer : MonoBehaviour
{
    [SerializeField] private Text _nameText;

    // 表示している時間
    private float _time = 3f;

    void Start()
    {
        _nameText.gameObject.SetActive(false);
    }

    public void Name_In_Start(int n)
    {
        _nameText.text = "Bgm" + n;
        _nameText.gameObject.SetActive(true);
        // Cancelling the pending hide means a quick second call stays visible for its full 3
        // seconds.
        CancelInvoke("name_out");
        Invoke("name_out", _time);
    }

    private void name_out()
    {
        _nameText.gameObject.SetActive(false);
    }
}
