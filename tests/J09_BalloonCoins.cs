/*
 * Opens the balloon offer in Stg_Serect and reads the promised coin amount from the dialog text.
 * No closes the dialog without paying. Yes plays the video, hides the balloon and, a few frames
 * later, adds exactly that amount and shows a message that clears within three seconds.
 */
using System.Text.RegularExpressions;
using Xunit;

public class J09_BalloonCoins : Play
{
    const string K = "click Manager/KoukokuGetManger ";

    [Fact]
    public void J09_BalloonVideoGivesItsCoinsAndNoCloses()
    {
        Run("load Stg_Serect", K + "Btn_Kikyu");
        // The amount is the number just before コイン, so a text containing 73コイン gives 73.
        int coins = int.Parse(Regex.Match(TextAt("Canvas/KoukokuCoinGet/Text"), @"(\d+)コイン").Groups[1].Value);
        Assert.InRange(coins, 50, 99);
        Run(K + "Btn_No");
        Assert.False(Shown("Canvas/KoukokuCoinGet"));
        Assert.Equal(0, DateManager.Item_Coin);

        Run(K + "Btn_Kikyu");
        Assert.Contains("[video] play", Run(K + "Btn_Yes"));
        Assert.False(Shown("Canvas/Kikyu"));
        Assert.False(Shown("Canvas/KoukokuCoinGet"));
        Run("frames 5");
        Assert.Equal(coins, DateManager.Item_Coin);
        Assert.Equal(coins.ToString(), TextAt("Canvas/Coin/Text"));
        Assert.Equal(coins + "コイン獲得", TextAt("Canvas/MasageBoard/Text"));
        Run("wait 3");
        Assert.False(Shown("Canvas/MasageBoard"));
    }
}
