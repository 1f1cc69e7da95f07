/*
 * Counts entries into the scene in DateManager.ReviewCnt, saves the count, and shows the review
 * prompt once the count reaches DateManager.ReviewMax.
 */
using UnityEngine;

public class ReviewMangaer : MonoBehaviour
{
    [SerializeField] private GameObject _gamen;
    // Start is called before the first frame update
    void Start()
    {
        DateManager.ReviewCnt++;
        DateManager.SaveSaveReview();
        if (DateManager.ReviewCnt >= DateManager.ReviewMax)
        {
            _gamen.SetActive(true);
        }
        else
        {
            _gamen.SetActive(false);
        }
    }



    public void Btn_Ok()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        // A negative count postpones the prompt. With a ReviewMax of 5, the count restarts at -5
        // and needs 10 entries before showing again, against 5 after Btn_No, which restarts it at
        // 0.
        DateManager.ReviewCnt = -DateManager.ReviewMax;
        _gamen.SetActive(false);
        Application.OpenURL(DateManager.ReviewAndroid);
    }

    public void Btn_No()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        DateManager.ReviewCnt = 0;
        _gamen.SetActive(false);
    }

    public void Btn_Sibaraku()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        // Same postponement as Btn_Ok, but without opening DateManager.ReviewAndroid.
        DateManager.ReviewCnt = -DateManager.ReviewMax;
        _gamen.SetActive(false);
    }
}
