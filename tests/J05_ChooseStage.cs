/*
 * Choosing stage 2 in Stg_Serect with character 3 must load Game with stage 2 stored in
 * DateManager, the katamari level at 3 and the same kenta model attached under KatamariChar.
 */
using UnityEngine;
using Xunit;

public class J05_ChooseStage : Play
{
    [Fact]
    public void J05_StageButtonOpensGameAtThatStageWithTheCharacter()
    {
        DateManager.Char_Serect = 3;
        Run("load Stg_Serect");
        Assert.True(Shown("Main Camera/kenta(Clone)"));
        Run("click Manager/Stg_Serect_Mangaer Btn_Set 2", "wait 1");
        Assert.Equal("Game", Engine.ActiveScene);
        Assert.Equal(2, DateManager.Stg_Serect);
        Assert.Equal(3, GameMangaer.Katamari_Lv);
        Assert.True(Shown("KatamariChar/kenta(Clone)"));
    }
}
