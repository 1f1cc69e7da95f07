/*
 * Loads Title with character 2 selected and follows its timeline: the character animator's Ugoki
 * value, the balloons and logo animating in, and the start button playing SE1 and leading to
 * Stg_Serect.
 */
using UnityEngine;
using Xunit;

public class J04_Title : Play
{
    [Fact]
    public void J04_TitleShowsTheCharacterBalloonsAndLogoAndStarts()
    {
        DateManager.Char_Serect = 2;
        Run("load Title");
        Animator chara = GameObject.Find("Main Camera/hanako(Clone)").GetComponent<Animator>();
        Assert.Equal(16, chara.GetInteger("Ugoki"));
        Assert.False(Shown("Canvas/Husen"));
        // After 3.6 s the first balloon has risen above -850 and the logo is scaled past 1.1, so
        // both have begun moving.
        Run("wait 3.6");
        Assert.True(GameObject.Find("Canvas/Husen/Husen0").transform.localPosition.y > -850);
        Assert.True(GameObject.Find("Canvas/Logo").transform.localScale.x > 1.1f);
        Run("wait 1.5");
        Assert.Equal(17, chara.GetInteger("Ugoki"));
        Assert.Contains("[sound] SE1", Run("click Manager/TitleManger Btn_Start", "wait 1"));
        Assert.Equal("Stg_Serect", Engine.ActiveScene);
    }
}
