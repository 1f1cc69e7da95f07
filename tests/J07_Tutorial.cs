/*
 * Reloads Stg_Serect under different saved states to see which tutorial message appears: the first
 * visit, a first planet made (Katamari_Date[3] = 1), a later visit with nothing new, and 100 coins
 * in hand. Each OK press hides the message and moves the arrow or shows the button that the
 * message refers to.
 */
using UnityEngine;
using Xunit;

public class J07_Tutorial : Play
{
    [Fact]
    public void J07_TutorialExplainsTheNextStepAndShowsItsButton()
    {
        Run("load Stg_Serect");
        Assert.StartsWith("こんにちわ王子", TextAt("Canvas/Tutorial/Text"));
        Run("click Manager/Tutorial_Mangaer Btn_tyutoOK");
        Assert.False(Shown("Canvas/Tutorial"));
        Assert.Equal(new Vector3(0, -300, 0), GameObject.Find("Canvas/Yajirushi").transform.localPosition);
        Assert.False(Shown("Canvas/Btn_Roket"));

        DateManager.Katamari_Date[3] = 1;
        Run("load Stg_Serect");
        Assert.StartsWith("素敵な惑星ができたわね", TextAt("Canvas/Tutorial/Text"));
        Run("click Manager/Tutorial_Mangaer Btn_tyutoOK");
        Assert.True(Shown("Canvas/Btn_Roket"));

        // A third load with no new condition shows no message and leaves Tutorial[2] at 0.
        Run("load Stg_Serect");
        Assert.False(Shown("Canvas/Tutorial"));
        Assert.Equal(0, DateManager.Tutorial[2]);

        DateManager.Item_Coin = 100;
        Run("load Stg_Serect");
        Assert.StartsWith("塊を転がすのには慣れてきた", TextAt("Canvas/Tutorial/Text"));
        Run("click Manager/Tutorial_Mangaer Btn_tyutoOK");
        Assert.True(Shown("Canvas/KatamariLV"));
        Assert.Equal(new Vector3(-200, -100, 0), GameObject.Find("Canvas/Yajirushi").transform.localPosition);
        // Pressing the level-up button hides the arrow; by then the first three tutorial flags are
        // set.
        Run("click Manager/LvUpMangaer Btn_Katamari");
        Assert.False(Shown("Canvas/Yajirushi"));
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 0 }, DateManager.Tutorial);
    }
}
