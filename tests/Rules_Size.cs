/*
 * Starts stage 1 with a chosen size, then touches items and checks how the size is shown as m, cm
 * and mm with size tags. It also checks when a level is gained and how a katamari level above the
 * stage's raises the gain.
 */
using UnityEngine;
using Xunit;

public class Rules_Size : Play
{
    /// <summary>
    /// The touch command's first path is the katamari's trigger, and this prefix leads to an item
    /// in the stage's first piece.
    /// </summary>
    const string P = "Katamari/Trigger GameMangaer/Stg/Stg1_naka0(Clone)/";

    GameMangaer _g;

    // the game on at stage 1 (30 mm, level 1), then the size set to size
    void Begin(int size)
    {
        DateManager.Stg_Serect = 1;
        Run("load Game", "click Canvas/Start Btn_Skip");
        _g = GameObject.Find("GameMangaer").GetComponent<GameMangaer>();
        // Writes the game's private size field, so each test starts from the size it needs.
        Fields.Set(_g, "_gensaisu", size);
    }

    [Fact]
    public void GoalAndSizeSplitIntoMCmMm()
    {
        DateManager.Katamari_Date[3] = 4;
        Begin(990);
        // planet 5's goal: level 11, 3500 mm
        Assert.Equal("3m50cm", TextAt("Canvas/Mokuhyo/Text"));
        Assert.Equal("<size=30>3cm</size><size=25>0mm</size>", TextAt("Canvas/Mokuhyo/Gensaizu"));
        Run("touch " + P + "Item26");
        // Item26 takes 990 to 1000 mm, shown as 1m 0cm 0mm with three size tags.
        Assert.Equal("<size=30>1m</size><size=25>0cm</size><size=15>0mm</size>", TextAt("Canvas/Mokuhyo/Gensaizu"));
        Fields.Set(_g, "_gensaisu", 989);
        Run("touch " + P + "Item27");
        // From 989 the next item gives 999 mm, 99cm 9mm with no m part.
        Assert.Equal("<size=30>99cm</size><size=25>9mm</size>", TextAt("Canvas/Mokuhyo/Gensaizu"));
    }

    [Fact]
    public void OneMmShortKeepsTheLevel()
    {
        Begin(39);
        Run("touch " + P + "Item26");
        // 39 + 10 = 49, one mm short, keeps level 1 and the ball at scale 1.
        Assert.Equal(49, _g.Get_gensaisu());
        Assert.Equal(1, GameMangaer.Katamari_Lv);
        Assert.Equal(1f, GameObject.Find("Katamari/Ball").transform.localScale.x);
    }

    [Fact]
    public void AKatamariLevelAboveTheStageAddsTheBonus()
    {
        DateManager.Katamari_Date[0] = 2;
        Begin(30);
        Run("touch " + P + "Item26");
        // 10 mm * ((2 - 0) * 0.3 + 1)
        Assert.Equal(46, _g.Get_gensaisu());
    }
}
