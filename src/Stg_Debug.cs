/*
 * A debug panel that edits saved progress directly. It toggles its own panel, writes the four
 * Katamari_Date values from button arguments and shows them, clears every PlayerPrefs key, or sets
 * the coin balance to a fixed value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stg_Debug : MonoBehaviour
{
    [SerializeField] private GameObject _stg_debug;
    [SerializeField] private Text _lv;
    [SerializeField] private Text _time;
    [SerializeField] private Text _dashu;
    [SerializeField] private Text _wakusei;
    [SerializeField] private GameObject _rootMangaer;
    private bool _OnOff;
    // Start is called before the first frame update
    void Start()
    {
        _OnOff = false;
        // The panel starts hidden, but the labels are filled from the current values anyway.
        _stg_debug.SetActive(_OnOff);
        _lv.text = DateManager.Katamari_Date[0].ToString();
        _time.text = DateManager.Katamari_Date[1].ToString();
        _dashu.text = DateManager.Katamari_Date[2].ToString();
        _wakusei.text = DateManager.Katamari_Date[3].ToString();
    }

    public void Stg_OnOff()
    {
        _OnOff = !_OnOff;
        _stg_debug.SetActive(_OnOff);
    }

    public void Btn_Lv(int nam)
    {
        // Values are written without range checks. LvUpMangaer reads elements 0 and 1 as sprite
        // and price indexes.
        DateManager.Katamari_Date[0] = nam;
        _lv.text = nam.ToString();
    }

    public void Btn_Time(int nam)
    {
        DateManager.Katamari_Date[1] = nam;
        _time.text = nam.ToString();
    }

    public void Btn_Dash(int nam)
    {
        DateManager.Katamari_Date[2] = nam;
        _dashu.text = nam.ToString();
    }

    public void Btn_Wakusei(int nam)
    {
        DateManager.Katamari_Date[3] = nam;
        _wakusei.text = nam.ToString();
    }

    public void Btn_DateClear()
    {
        // Removes every PlayerPrefs key, including the "MissonTime" deadline used by
        // DailyMissonMangaer.
        PlayerPrefs.DeleteAll();
    }

    public void Coin_Plus()
    {
        DateManager.Item_Coin = 99999999;
    }

    public void Coin_0()
    {
        DateManager.Item_Coin = 0;
    }


}
