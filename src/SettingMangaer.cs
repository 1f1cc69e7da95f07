/*
 * Shows the current graphics quality level in a group of toggles and sets the level from whichever
 * toggle is switched on; the exit button hides the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class SettingMangaer : MonoBehaviour {

    [SerializeField]
    private ToggleGroup toggleGroup;
    [SerializeField]
    private Toggle[] _toggle;

    // Use this for initialization
    void Start () {
        int i = QualitySettings.GetQualityLevel();
        // The toggles must be ordered by quality level index for the right one to be marked.
        _toggle[i].isOn = true;
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void Toggle_Quality(){
        // The choice comes from the text of the child named Label, so the case strings must match
        // those labels exactly; any other text changes nothing.
        string s = toggleGroup.ActiveToggles().First().GetComponentsInChildren<Text>().First(t => t.name == "Label").text;
        switch (s){
            case "最高":
                QualitySettings.SetQualityLevel(3);
                break;

            case "ふつう":
                QualitySettings.SetQualityLevel(2);
                break;

            case "低い":
                QualitySettings.SetQualityLevel(1);
                break;

            case "最低":
                QualitySettings.SetQualityLevel(0);
                break;
        }
    }

    public void Btn_Exit(){
        this.gameObject.SetActive(false);
    }
}
