/*
 * Loads the stage select with set levels, coins and tutorial steps and checks what it shows. A
 * level's sprite shows its number, and a badge shows where the coins reach the price. A top level
 * hides its price and ignores its button. The time tutorial waits for its price. A Yes with no
 * video ready shows the load-failed message. The review request comes once ReviewCnt reaches
 * ReviewMax.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Rules_StageSelect : Play
{
    /// <summary>
    /// Name of the sprite on the Image at path.
    /// </summary>
    static string Sprite(string path) => GameObject.Find(path).GetComponent<Image>().sprite.name;

    [Fact]
    public void TheBadgeShowsWhereTheCoinsReachThePriceAndTheLevelItsNumber()
    {
        DateManager.Katamari_Date = new[] { 3, 5, 1, 0, 0 };
        DateManager.Tutorial = new[] { 1, 1, 1, 1, 0, 0, 0 };
        DateManager.Item_Coin = 300;
        Run("load Stg_Serect");
        Assert.Equal("Lv5", Sprite("Canvas/TimeLV/Lv"));
        Assert.True(Shown("Canvas/KatamariLV/Bikuri"));
        // Time level 5 shows as Lv5, and 300 coins are enough for the katamari level but not the
        // time level.
        Assert.False(Shown("Canvas/TimeLV/Bikuri"));
    }

    [Fact]
    public void LevelAtItsTopHidesThePriceAndTheButtonDoesNothing()
    {
        DateManager.Katamari_Date = new[] { 7, 1, 1, 0, 0 };
        DateManager.Tutorial = new[] { 1, 1, 1, 1, 0, 0, 0 };
        DateManager.Item_Coin = 5000;
        Run("load Stg_Serect");
        Assert.False(Shown("Canvas/KatamariLV/Kakaku"));
        Assert.Equal("Lv7", Sprite("Canvas/KatamariLV/Lv"));
        // At level 7 the button prints nothing and opens neither the level-up nor the
        // not-enough-coins panel.
        Assert.Equal("", Run("click Manager/LvUpMangaer Btn_Katamari"));
        Assert.False(Shown("Canvas/LvUp"));
        Assert.False(Shown("Canvas/Okanenai"));
        Assert.Equal(7, DateManager.Katamari_Date[0]);
    }

    [Fact]
    public void TimeStepShowsWhenCoinsReachTheTimePrice()
    {
        DateManager.Katamari_Date = new[] { 2, 1, 1, 1, 0 };
        DateManager.Tutorial = new[] { 1, 1, 1, 0, 0, 0, 0 };
        DateManager.Item_Coin = Item_Date.LvUp_Time[1] - 1;
        Run("load Stg_Serect");
        // One coin under LvUp_Time[1], the tutorial stays hidden.
        Assert.False(Shown("Canvas/Tutorial"));
        DateManager.Item_Coin = Item_Date.LvUp_Time[1];
        Run("load Stg_Serect");
        Assert.StartsWith("素敵な惑星作ってるかしら", TextAt("Canvas/Tutorial/Text"));
        // At the price the time tutorial opens and Tutorial[3] becomes 1.
        Assert.Equal(1, DateManager.Tutorial[3]);
    }

    [Fact]
    public void YesWithNoVideoReadySaysTheLoadFailed()
    {
        Run("load Stg_Serect");
        GameObject.Find("AdfurikunMovieRewardUtility").GetComponent<AdfurikunMovieRewardUtility>().enabled = false;
        Run("click Manager/KoukokuGetManger Btn_Kikyu", "click Manager/KoukokuGetManger Btn_Yes");
        Assert.Equal("広告の読み込みに失敗しました", TextAt("Canvas/MasageBoard/Text"));
        // With the video component disabled, Yes reports the load failure and gives no coins.
        Assert.Equal(0, DateManager.Item_Coin);
    }

    [Fact]
    public void ReviewAsksAtTheReviewMaxthVisit()
    {
        DateManager.ReviewCnt = DateManager.ReviewMax - 2;
        Run("load Stg_Serect");
        Assert.False(Shown("Canvas/Review"));
        // Each load adds one to ReviewCnt, and the request shows on the load that brings it to
        // ReviewMax.
        Assert.Equal(DateManager.ReviewMax - 1, DateManager.ReviewCnt);
        Run("load Stg_Serect");
        Assert.True(Shown("Canvas/Review"));
        Assert.Equal(DateManager.ReviewMax, DateManager.ReviewCnt);
    }
}
