/*
 * Opens Gacha_Get with five preset pulls and follows the reveal. Over about six seconds the
 * characters and names appear with their stars, new seals show on the pulls marked new and coins
 * on the others, and the buttons appear at the end. The saved count already includes the coins
 * from the repeats, while the label catches up only as each coin is tapped and flies off. The
 * buttons then go back to Gacha or to Stg_Serect.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class J25_GachaReveal : Play
{
    [Fact]
    public void J25_FivePullsRevealStarsNamesNewSealsAndCoinsThatFlyWhenTapped()
    {
        DateManager.Item_Coin = 500;
        DateManager.Gacha_kai = 5;
        DateManager.Gacha_List = new List<int> { 1, 8, 4, 3, 22 };
        DateManager.Gacha_New = new List<bool> { true, false, false, true, false };
        Run("load Gacha_Get", "wait 1.2");
        Assert.True(Shown("Stage/Char1/tarou(Clone)"));
        Assert.Equal("", TextAt("Stage/Char2/Name"));
        Assert.False(Shown("Canvas/Btns"));
        Run("wait 5");
        Assert.Equal("シカオ", TextAt("Stage/Char2/Name"));
        Assert.True(Shown("Stage/Char2/Star3"));
        Assert.False(Shown("Stage/Char2/Star1"));
        Assert.True(Shown("Stage/Char5/Star3"));
        Assert.True(Shown("Stage/Char3/Star2"));
        Assert.False(Shown("Stage/Char3/Nazo"));
        Assert.True(Shown("Stage/Char1/New"));
        Assert.False(Shown("Stage/Char1/Coin"));
        Assert.True(Shown("Stage/Char4/New"));
        Assert.False(Shown("Stage/Char2/New"));
        Assert.True(Shown("Stage/Char2/Coin"));
        Assert.True(Shown("Stage/Char5/Coin"));
        Assert.False(Shown("Stage/Char0"));
        Assert.True(Shown("Canvas/Btns"));
        // Char1 to Char5 follow list entries 0 to 4, so the three entries marked false earn coins;
        // 530 - 500 gives 10 each, and the label stays at 500.
        Assert.Equal(530, DateManager.Item_Coin);
        Assert.Equal("500", TextAt("Canvas/Coin/Text"));

        // resting on a coin takes nothing; a tap sends it flying, and it counts and sounds once
        Assert.DoesNotContain("SE6", Run("mouse 375 667", "wait 0.1"));
        // The press takes the Char3 coin, adds its 10 to the label only, and leaves the Char2 coin
        // in place.
        string o = Run("mouse 375 667 down", "wait 1.2");
        Assert.Single(Regex.Matches(o, "SE6"));
        Assert.False(Shown("Stage/Char3/Coin"));
        Assert.True(Shown("Stage/Char2/Coin"));
        Assert.Equal("510", TextAt("Canvas/Coin/Text"));
        Assert.Equal(530, DateManager.Item_Coin);

        Run("click Manager/GachaGetMangaer Btn_Mouitido", "wait 1");
        Assert.Equal("Gacha", Engine.ActiveScene);
        Run("load Gacha_Get", "click Manager/GachaGetMangaer Btn_Exit", "wait 1");
        Assert.Equal("Stg_Serect", Engine.ActiveScene);
    }
}
