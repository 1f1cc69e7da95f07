using UnityEngine;

public class Test_KatamariScale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        string text = string.Empty;
        for (int i = 1; i <= 24; i++)
        {
            text = text + transform.Find("Lv" + i.ToString()).localScale.x.ToString() + "f,";
        }
        Debug.Log(text);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
