/*
 * Clears stage 1 by setting the size to 90 mm, touching one more item to reach 100 mm and letting
 * the time run out with Rizarud_chk set. The rainbow appears, and the game canvas gives way to the
 * result canvas with the score, goal, coin reward and a new best. Leaving the results pays the
 * coins, records the planet and the stage clear, and goes to Space_World.
 */
using UnityEngine;
using Xunit;

public class J20_Result : Play
{
    [Fact]
    public void J20_AClearedGoalMakesAPlanetGivesCoinsAndGoesToSpace()
    {
        DateManager.Stg_Serect = 1;
        DateManager.Item_Coin = 5;
        DateManager.Best_Score = 99;
        Run("load Game", "click Canvas/Start Btn_Skip");
        GameMangaer g = GameObject.Find("GameMangaer").GetComponent<GameMangaer>();
        Fields.Set(g, "_gensaisu", 90);
        Run("touch Katamari/Trigger GameMangaer/Stg/Stg1_naka0(Clone)/Item26");
        Fields.Set(g, "_timeCnt", 0.1f);
        DateManager.Rizarud_chk = true;
        Run("wait 2");
        Assert.True(Shown("Canvas/TimeOut/Rainbow"));
        Assert.False(Shown("ResultCanvas"));
        Run("wait 1.2");
        Assert.False(Shown("Canvas"));
        Assert.False(Shown("ResultCanvas/Score"));
        Run("wait 4");
        Assert.Equal("<size=25>10cm</size>", TextAt("ResultCanvas/Score/Text"));
        Assert.Equal("目標：<size=23>10cm</size>", TextAt("ResultCanvas/Mokuhyou"));
        // level 2: (int)(100 * 0.6) + 20
        Assert.Equal("80", TextAt("ResultCanvas/Coin/Text"));
        Assert.True(Shown("ResultCanvas/Best"));
        Assert.Equal(100, DateManager.Best_Score);
        Assert.True(Shown("ResultCanvas/Btn_Ok"));

        Run("click ResultCanvas Btn_Exit", "wait 1");
        // The 5 starting coins plus the 80 reward give 85.
        Assert.Equal(85, DateManager.Item_Coin);
        Assert.Equal("コレナラ素敵ナ、月ニナリソウネ", TextAt("ResultCanvas/Hukidashi_Ok/Text"));
        Assert.Equal(1, DateManager.Katamari_Date[3]);
        Assert.Equal(1, DateManager.New_Wakusei);
        Assert.Equal(2, DateManager.Stg_Clear[1]);
        Run("wait 3");
        Assert.Equal("Space_World", Engine.ActiveScene);
    }
}
