/*
 * Touches the stage 1 check point twice and checks the row of seven stage pieces. Each touch drops
 * the piece behind and adds one ahead, so the first and last pieces move from z 20 and 140 to z 40
 * and 160.
 */
using UnityEngine;
using Xunit;

public class J18_Streaming : Play
{
    [Fact]
    public void J18_ACheckPointAddsThePieceAheadAndRemovesTheOneBehind()
    {
        DateManager.Stg_Serect = 1;
        Run("load Game", "click Canvas/Start Btn_Skip");
        Transform stg = GameObject.Find("GameMangaer/Stg").transform;
        Assert.Equal(7, stg.childCount);
        Assert.True(Shown("GameMangaer/Stg/Stg1_mae0(Clone)"));
        for (int i = 1; i <= 2; i++)
        {
            Run("touch Katamari/Trigger GameMangaer/Stg/Stg1_naka0(Clone)/chk/chkStg");
            Assert.Equal(7, stg.childCount);
            Assert.Equal(20 * i, stg.GetChild(0).position.z);
            Assert.Equal(120 + 20 * i, stg.GetChild(6).position.z);
        }
        Assert.False(Shown("GameMangaer/Stg/Stg1_mae0(Clone)"));
    }
}
