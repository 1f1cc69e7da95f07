/*
 * Checks the gacha rules. A pull with too few coins changes nothing. A draw fills Gacha_List with
 * Gacha_kai characters from Char_Gacha_List and marks only the first copy of an unowned one as
 * new. Gacha_Set builds the pool from rarities. A repeated character credits its coin at once, but
 * the display waits for the coin to land.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Rules_Gacha : Play
{
    /// <summary>
    /// Clicks Btn_Gacha on the gacha manager with argument 5.
    /// </summary>
    const string Pull5 = "click Manager/GachaManager Btn_Gacha 5";

    [Fact]
    public void TooFewCoinsDoesNothingAndOpensNothing()
    {
        DateManager.Item_Coin = 999;
        DateManager.Gacha_kai = 3;
        Run("load Gacha");
        // With 999 coins the pull prints nothing and leaves the coins, their text, Gacha_kai, the
        // still-kinematic Katamari and the scene unchanged.
        Assert.Equal("", Run(Pull5, "wait 1"));
        Assert.Equal(999, DateManager.Item_Coin);
        Assert.Equal("999", TextAt("Canvas/Coin/Text"));
        Assert.Equal(3, DateManager.Gacha_kai);
        Assert.True(GameObject.Find("Katamari").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("Gacha", Engine.ActiveScene);
    }

    [Fact]
    public void DrawTakesGachaKaiFromThePoolAndMarksNewOnlyTheUnowned()
    {
        DateManager.Char_Gacha_List = new List<int> { 3, 5 };
        DateManager.Char_Get[3] = 1;
        DateManager.Gacha_kai = 5;
        // Earlier entries are there to show that the draw replaces the list rather than adding to
        // it.
        DateManager.Gacha_List.AddRange(new[] { 9, 9, 9 });
        Run("load Gacha", "click Manager/GachaManager Katamari_End");
        List<int> got = DateManager.Gacha_List;
        Assert.Equal(5, got.Count);
        Assert.Contains(3, got);
        // Five draws, two of them character 5, leave three of character 3.
        Assert.Equal(2, got.Count(c => c == 5));
        Assert.All(got, c => Assert.True(c == 3 || c == 5));
        int first5 = got.IndexOf(5);
        Assert.Equal(got.Select((c, i) => i == first5), DateManager.Gacha_New);
        // Each copy adds one to Char_Get: character 3 goes from 1 to 4 and character 5 ends at 2.
        // Only the first 5 is new, because 3 was already owned.
        Assert.Equal(1 + got.Count(c => c == 3), DateManager.Char_Get[3]);
        Assert.Equal(2, DateManager.Char_Get[5]);
    }

    [Fact]
    public void PoolHoldsEachCharacterFourMinusRarityTimesButNeverThePrince()
    {
        DateManager.Char_Gacha_List = null;
        DateManager.Gacha_Set();
        for (int i = 0; i < DateManager.Char_Max; i++)
        {
            // Character i appears 4 − Char_Rare[i] times, so rarity 1 gives three copies and
            // rarity 3 one, while character 0 never appears; Char_Gacha_Max equals the pool's
            // size.
            Assert.Equal(i == 0 ? 0 : 4 - Item_Date.Char_Rare[i], DateManager.Char_Gacha_List.Count(c => c == i));
        }
        Assert.Equal(DateManager.Char_Gacha_List.Count, DateManager.Char_Gacha_Max);
    }

    [Fact]
    public void ARepeatCountsItsCoinAtOnceAndShowsItWhenTheCoinArrives()
    {
        DateManager.Item_Coin = 100;
        DateManager.Gacha_kai = 1;
        DateManager.Gacha_List = new List<int> { 3 };
        DateManager.Gacha_New = new List<bool> { false };
        Run("load Gacha_Get", "wait 1.7");
        Assert.False(Shown("Stage/Char0/New"));
        Assert.True(Shown("Stage/Char0/Coin"));
        // The repeat of character 3 shows a coin and adds 10 at once, while the text still reads
        // 100.
        Assert.Equal(110, DateManager.Item_Coin);
        Assert.Equal("100", TextAt("Canvas/Coin/Text"));
        Run("hit Stage/Char0/Coin Stage/Dai0", "wait 0.4");
        Assert.Equal("100", TextAt("Canvas/Coin/Text"));
        Run("wait 1.2");
        Assert.False(Shown("Stage/Char0/Coin"));
        // The text updates to 110 only about 1.6 seconds after the coin hits Dai0, not 0.4 seconds
        // after.
        Assert.Equal("110", TextAt("Canvas/Coin/Text"));
        Assert.Equal(110, DateManager.Item_Coin);
    }
}
