/*
 * Shows short quip lines one at a time from a queue. Serifu_Set enqueues a line index and shows it
 * if nothing is on screen. When Serifu_Line_End is invoked, the line stays one more second, is
 * hidden, and the next queued index is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TukomiMangaer : MonoBehaviour
{
    [SerializeField] private GameObject _hukidashiObj;
    [SerializeField] private GameObject _osamaObj;
    [SerializeField] private GameObject _ousamaToHukidashi;

    [SerializeField] private TextController _textController;

    [SerializeField] private GameMangaer _gameMangaer;

    [SerializeField] private GameObject _tukomiObj;

    private int _moji_cnt = 11;
    private bool _end_chk=false;


    /// <summary>
    /// Indexes passed to Serifu_Set must be 0 to 4; index 4 is the empty line.
    /// </summary>
    private string[] serifu = { "こんにちわ", "バ", "ナ","ナ",string.Empty };
    private List<int> serifu_list = new List<int>();

    // Start is called before the first frame update
    void Start()
    {
        _tukomiObj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Serifu_Set(int nam)
    {
        serifu_list.Add(nam);
        serifu_chk();
    }

    private void serifu_chk()
    {
        // _end_chk is true while a line is displayed, so new indexes wait in serifu_list in
        // arrival order.
        if (!_end_chk)
        {
            if (serifu_list.Count > 0)
            {
                _end_chk = true;
                serifu_start(serifu_list[0]);
                serifu_list.RemoveAt(0);
            }
        }
    }


    private void serifu_start(int nam)
    {
        _tukomiObj.SetActive(true);

        string[] words = new string[1];
        words[0] = serifu[nam];
        _textController.Syoki_Set(words, _moji_cnt, gameObject);
        _textController.SetNextLine();
    }

    public void Serifu_Line_End()
    {
        Invoke("time_end", 1f);
    }

    private void time_end()
    {
        _end_chk = false;
        _tukomiObj.SetActive(false);
        serifu_chk();
    }
}
