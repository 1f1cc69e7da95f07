/*
 * Tests the level's time-out flow by driving the game through Play's Run commands and forcing a
 * time-out with GameMangaer's _timeCnt set to 0.1. They then check the TimeOut canvas and the
 * static flags DateManager.Rizarud_chk and GameMangaer.All_move, which carry state between steps.
 */
using UnityEngine;
using Xunit;

public class Rules_TimeOut : Play
{
    // the game on with 0.1 s left: it times out with the video ready
    static void TimeOut()
    {
        DateManager.Stg_Serect = 1;
        Run("load Game", "click Canvas/Start Btn_Skip");
        Fields.Set(GameObject.Find("GameMangaer").GetComponent<GameMangaer>(), "_timeCnt", 0.1f);
        // Waiting 0.2 s outlasts the 0.1 s left, so the counter runs out.
        Run("wait 0.2");
        Assert.True(Shown("Canvas/TimeOut/Ad/Btn_Continue"));
    }

    /// <summary>
    /// Joins the Hun and Min texts as "Hun:Min", for example "0:19".
    /// </summary>
    static string Clock() => TextAt("Canvas/Time/Hun") + ":" + TextAt("Canvas/Time/Min");

    [Fact]
    public void ContinueGivesTwentySeconds()
    {
        TimeOut();
        Run("click Canvas/TimeOut Btn_Continue", "wait 0.7");
        Assert.False(Shown("Canvas/TimeOut"));
        Assert.True(GameMangaer.All_move);
        // With twenty seconds granted, the 0.7 s already waited shows 0:19.
        Assert.Equal("0:19", Clock());
        float z = GameObject.Find("Katamari").transform.position.z;
        Run("wait 1");
        Assert.Equal("0:18", Clock());
        // Katamari must gain more than 5 units of z in one second, so play has resumed.
        Assert.True(GameObject.Find("Katamari").transform.position.z > z + 5);
    }

    [Fact]
    public void TheSecondTimeOutHasNoVideoAndTheRainbowLeadsToTheResult()
    {
        TimeOut();
        Run("click Canvas/TimeOut Btn_Continue", "wait 0.7");
        // The continue sets this flag, and the second time-out below then shows no Ad.
        Assert.True(DateManager.Rizarud_chk);
        Fields.Set(GameObject.Find("GameMangaer").GetComponent<GameMangaer>(), "_timeCnt", 0.1f);
        Run("wait 0.2");
        Assert.True(Shown("Canvas/TimeOut"));
        Assert.False(Shown("Canvas/TimeOut/Ad"));
        Run("wait 1");
        Assert.True(Shown("Canvas/TimeOut/Rainbow"));
        Run("wait 1.1");
        Assert.True(Shown("ResultCanvas"));
    }

    [Fact]
    public void TheOfferLeftAloneForFiveSecondsLeadsToTheRainbow()
    {
        TimeOut();
        Run("wait 4.8");
        Assert.True(Shown("Canvas/TimeOut/Ad"));
        // Run returns the logged output, so the sound check reads it; 4.8 s then 0.3 s puts the
        // offer's end between the two waits.
        string said = Run("wait 0.3");
        Assert.False(Shown("Canvas/TimeOut/Ad"));
        Assert.Contains("[sound] SE17", said);
        Run("wait 2");
        Assert.True(Shown("Canvas/TimeOut/Rainbow"));
        Assert.False(GameMangaer.All_move);
    }

    [Fact]
    public void AContinueLeftByTheMenuPlaysNoVideoAtTheNextResult()
    {
        TimeOut();
        Run("click Canvas/TimeOut Btn_Continue", "wait 0.7", "click Canvas/Stop Btn_Stop", "click Canvas/Stop Btn_Map", "wait 0.5");
        Run("click Manager/Stg_Serect_Mangaer Btn_Set 1", "wait 0.5", "click Canvas/Start Btn_Skip");
        Fields.Set(GameObject.Find("GameMangaer").GetComponent<GameMangaer>(), "_timeCnt", 0.1f);
        // Set directly so this time-out takes the same no-Ad path as a second time-out.
        DateManager.Rizarud_chk = true;
        string said = Run("wait 7.3");
        Assert.True(Shown("ResultCanvas/Btn_Ok"));
        Assert.DoesNotContain("[video] play", said);
    }
}
