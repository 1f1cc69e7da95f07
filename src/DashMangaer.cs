/*
 * Lights the first cnt gauge pieces and hides the rest. Start empties the gauge.
 */
using UnityEngine;

// ダッシュゲージ
public class DashMangaer : MonoBehaviour
{
    [SerializeField] private GameObject[] _gauge;

    void Start()
    {
        Dash_Set(0);
    }

    // 溜まった数だけ表示
    public void Dash_Set(int cnt)
    {
        for (int i = 0; i < _gauge.Length; i++)
        {
            // A cnt of 2 shows pieces 0 and 1. Any cnt at or above the length shows all pieces.
            _gauge[i].SetActive(i < cnt);
        }
    }
}
