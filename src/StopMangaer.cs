/*
 * Pause menu. Btn_Stop shows the menu and pauses through Pauser, and Btn_Exit hides it and
 * resumes. The other three buttons leave for screen 1, 4 or 2 through DateManager.ScreenChange,
 * stopping sound effects, BGM and the BgmManager track.
 */
using UnityEngine;

public class StopMangaer : MonoBehaviour
{
    [SerializeField] private GameObject _stopSerect;
    // Start is called before the first frame update
    void Start()
    {
        // The menu stays hidden until Btn_Stop opens it.
        _stopSerect.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Btn_Stop()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        _stopSerect.SetActive(true);
        Pauser.Pause();
    }

    public void Btn_Exit()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        _stopSerect.SetActive(false);
        Pauser.Resume();
    }

    /// <summary>
    /// Title, map and restart share one shape: a click sound, a screen change request, then every
    /// audio source stopped.
    /// </summary>
    public void Btn_Title()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.StopSE();
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");

        DateManager.ScreenChange(1);
        SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();

        SingletonMonoBehaviour<AudioManager>.Instance.StopSE();

        BgmManager.Instance.Stop();
    }

    public void Btn_Map()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        SingletonMonoBehaviour<AudioManager>.Instance.StopSE();

        DateManager.ScreenChange(4);
        SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();

        SingletonMonoBehaviour<AudioManager>.Instance.StopSE();

        BgmManager.Instance.Stop();
    }

    public void Btn_ReStart()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        SingletonMonoBehaviour<AudioManager>.Instance.StopSE();
        DateManager.ScreenChange(2);
        SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();

        SingletonMonoBehaviour<AudioManager>.Instance.StopSE();

        BgmManager.Instance.Stop();
    }
}
