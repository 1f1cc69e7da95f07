/*
 * Opens the settings panel from Stg_Serect and changes quality with its toggles. Toggle 2 starts
 * on, and turning on 0 or 3 sets QualitySettings to that level and clears toggle 2. After a
 * reload, toggle 3 is still the one on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J11_Settings : Play
{
    static bool On(int i) => GameObject.Find("Canvas/Setting/Quality/Quality" + i).GetComponent<Toggle>().isOn;

    [Fact]
    public void J11_QualityTogglesShowAndSetTheLevel()
    {
        Run("load Stg_Serect", "click Manager/Stg_Serect_Mangaer Btn_Setting");
        Assert.True(On(2));
        Run("on Canvas/Setting/Quality/Quality0");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.False(On(2));
        Run("on Canvas/Setting/Quality/Quality3");
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Run("click Canvas/Setting Btn_Exit");
        Assert.False(Shown("Canvas/Setting"));
        Run("load Stg_Serect", "click Manager/Stg_Serect_Mangaer Btn_Setting");
        Assert.True(On(3));
        Assert.False(On(0));
    }
}
