/*
 * Follows the Game clock at time level 2 from the start, through the five-second warning, down to
 * zero. At zero, play stops, SE16 plays, the continue button for the video appears and the
 * katamari no longer moves.
 */
using UnityEngine;
using Xunit;

public class J19_Time : Play
{
    /// <summary>
    /// Minutes and seconds are joined with a colon and not padded, so 4 seconds reads 0:4.
    /// </summary>
    static string Clock() => TextAt("Canvas/Time/Hun") + ":" + TextAt("Canvas/Time/Min");

    [Fact]
    public void J19_TheClockCountsDownWarnsAtFiveAndTimeOutOffersAContinue()
    {
        DateManager.Stg_Serect = 1;
        DateManager.Katamari_Date[1] = 2;
        Run("load Game", "click Canvas/Start Btn_Skip");
        // 80 s at time level 2, less the click's frame
        Assert.Equal("1:19", Clock());
        Run("wait 1");
        Assert.Equal("1:18", Clock());
        Assert.Equal(0, GameObject.Find("Canvas/Time").GetComponent<Animator>().GetInteger("Ugoki"));

        // Setting the remaining time to 5.2 s and waiting half a second lands at 4.7, shown as
        // 0:4. This switches the clock animator to 1 and plays Bgm1.
        Fields.Set(GameObject.Find("GameMangaer").GetComponent<GameMangaer>(), "_timeCnt", 5.2f);
        string said = Run("wait 0.5");
        Assert.Equal("0:4", Clock());
        Assert.Equal(1, GameObject.Find("Canvas/Time").GetComponent<Animator>().GetInteger("Ugoki"));
        Assert.Contains("[sound] Bgm1", said);
        Assert.False(Shown("Canvas/TimeOut"));

        // at 0 the play stops and the king offers the video
        said = Run("wait 5");
        Assert.Equal("0:0", Clock());
        Assert.Contains("[sound] SE16", said);
        Assert.False(GameMangaer.All_move);
        Assert.True(Shown("Canvas/TimeOut/Ad/Btn_Continue"));
        Vector3 k = GameObject.Find("Katamari").transform.position;
        Run("wait 1");
        Assert.Equal(k, GameObject.Find("Katamari").transform.position);
        Assert.Equal(2, GameObject.Find("Canvas/Time").GetComponent<Animator>().GetInteger("Ugoki"));
    }
}
