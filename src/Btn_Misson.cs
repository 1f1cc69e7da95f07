using UnityEngine;

public class Btn_Misson : MonoBehaviour
{
    [SerializeField] private DailyMissonMangaer _dailyMissonMangaer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CompleteHandler_In()
    {
        _dailyMissonMangaer.CompleteHandler_In();
    }

    public void CompleteHandler_Out()
    {
        _dailyMissonMangaer.CompleteHandler_Out();
    }
}
