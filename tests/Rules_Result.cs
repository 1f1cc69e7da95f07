/*
 * Plays stage games to their end and checks the result screen. It covers the goal and coin texts,
 * the coins paid on exit and the video's doubling. It checks the return after a miss and whether
 * the mission and stage clears are marked. It also covers a planet from a stage past the clear
 * table.
 */
using UnityEngine;
using Xunit;

public class Rules_Result : Play
{
    // the game ends at size mm without a continue; the result waits for OK
    static void Result(int size, int stage = 1)
    {
        // Fields.Set writes the game's private size and timer, so 0.1 seconds left ends the game
        // almost at once.
        DateManager.Stg_Serect = stage;
        Run("load Game", "click Canvas/Start Btn_Skip");
        GameMangaer g = GameObject.Find("GameMangaer").GetComponent<GameMangaer>();
        Fields.Set(g, "_gensaisu", size);
        Fields.Set(g, "_timeCnt", 0.1f);
        DateManager.Rizarud_chk = true;
        Run("wait 7.3");
        // The OK button must be up 7.3 seconds after the load.
        Assert.True(Shown("ResultCanvas/Btn_Ok"));
    }

    [Fact]
    public void AMissMakesNoPlanetAndGoesBackToTheStageSelect()
    {
        // the running mission is this stage and character: four characters, stages 2 and 3 cleared
        Rules_DailyMission.Ready(4, 0);
        DateManager.Stg_Clear = new[] { 1, 1, 2, 2, 0, 0, 0, 0 };
        DateManager.Stg_Misson = new[] { 1, 1, 1, 0, 0 };
        DateManager.Char_Serect = 1;
        Rules_DailyMission.EndsAt(System.DateTime.Now.AddHours(1));
        Result(99);
        Assert.Equal("目標：<size=23>10cm</size>", TextAt("ResultCanvas/Mokuhyou"));
        // level 1: (int)(99 * 0.8) + 10
        Assert.Equal("89", TextAt("ResultCanvas/Coin/Text"));
        Run("click ResultCanvas Btn_Exit", "wait 1");
        // The coins are added only on Btn_Exit.
        Assert.Equal(89, DateManager.Item_Coin);
        Assert.True(Shown("ResultCanvas/Hukidashi_Ng/Text"));
        Run("wait 5");
        Assert.Equal("Stg_Serect", Engine.ActiveScene);
        Assert.Equal(0, DateManager.Katamari_Date[3]);
        Assert.Equal(0, DateManager.New_Wakusei);
        Assert.Equal(1, DateManager.Stg_Clear[1]);
        // A miss leaves the planet count and Stg_Clear[1] alone and leaves the matching mission
        // unmarked.
        Assert.Equal(new[] { 1, 1, 1, 0, 0 }, DateManager.Stg_Misson);
    }

    [Fact]
    public void TheVideoDoublesTheCoins()
    {
        Result(99);
        Assert.True(Shown("ResultCanvas/Btn_Ad"));
        string said = Run("click ResultCanvas Ad_Start", "frames 3");
        Assert.Contains("[video] play", said);
        // Three frames after Ad_Start the coin text shows 89 doubled, 178, which is also what
        // Btn_Exit pays.
        Assert.Equal("178", TextAt("ResultCanvas/Coin/Text"));
        Run("click ResultCanvas Btn_Exit");
        Assert.Equal(178, DateManager.Item_Coin);
    }

    [Fact]
    public void AMissionOfAnotherCharacterIsNotMarked()
    {
        DateManager.Stg_Misson = new[] { 1, 1, 2, 0, 0 };
        Result(100);
        // Size 100 clears stage 1 (Stg_Clear[1] becomes 2), but the mission for character 2 stays
        // unmarked.
        Assert.Equal(new[] { 1, 1, 2, 0, 0 }, DateManager.Stg_Misson);
        Assert.Equal(2, DateManager.Stg_Clear[1]);
    }

    [Fact]
    public void AClearOfAStageBeyondTheClearTableStillMakesAPlanet()
    {
        Result(100000, 8);
        Assert.Equal(1, DateManager.New_Wakusei);
        // Stg_Clear has entries 0 to 7, so clearing stage 8 records nothing there, yet New_Wakusei
        // still becomes 1.
        Assert.Equal(new[] { 1, 1, 0, 0, 0, 0, 0, 0 }, DateManager.Stg_Clear);
    }
}
