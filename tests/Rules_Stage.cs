/*
 * Checks how the stage's pieces under GameMangaer/Stg follow the katamari. A touched piece's name
 * sets the stage number, and a level change brings in the last piece and then the next stage's
 * pieces. A dash left on through the pause menu and stage select must not carry into the next
 * game.
 */
using UnityEngine;
using Xunit;

public class Rules_Stage : Play
{
    /// <summary>
    /// Path prefix for the pieces, each a clone child of GameMangaer/Stg.
    /// </summary>
    const string S = "GameMangaer/Stg/";

    static Transform Stg => GameObject.Find("GameMangaer/Stg").transform;

    [Fact]
    public void TheStageNumberComesFromThePieceName()
    {
        DateManager.Stg_Serect = 2;
        // The 2 in Stg2_naka0's name becomes Katamari_Stg.
        Run("load Game", "click Canvas/Start Btn_Skip", "touch Katamari/Trigger " + S + "Stg2_naka0(Clone)/chk/chkStg");
        Assert.Equal(2, GameMangaer.Katamari_Stg);
    }

    [Fact]
    public void AnOddLevelBringsTheLastPieceThenTheNextStage()
    {
        DateManager.Stg_Serect = 1;
        Run("load Game", "click Canvas/Start Btn_Skip");
        Fields.Set(GameObject.Find("GameMangaer").GetComponent<GameMangaer>(), "_gensaisu", 90);
        // From 90 mm, two items bring the katamari to level 3.
        Run("touch Katamari/Trigger " + S + "Stg1_naka0(Clone)/Item26", "touch Katamari/Trigger " + S + "Stg1_naka0(Clone)/Item27");
        Assert.Equal(3, GameMangaer.Katamari_Lv);
        Run("touch Katamari/Trigger " + S + "Stg1_naka0(Clone)/chk/chkStg", "touch Katamari/Trigger " + S + "Stg1_naka0(Clone)/chk/chkStg");
        // Two chkStg touches put the last piece of stage 1 at child 5 and the first of stage 2 at
        // child 6.
        Assert.Equal("Stg1_ato0(Clone)", Stg.GetChild(5).name);
        Assert.Equal("Stg2_mae0(Clone)", Stg.GetChild(6).name);
        Run("touch Katamari/Trigger " + S + "Stg2_mae0(Clone)/chk/chkStg");
        // Touching Stg2_mae0's chkStg replaces child 6 with a Stg2_naka piece.
        Assert.StartsWith("Stg2_naka", Stg.GetChild(6).name);
    }

    [Fact]
    public void ADashLeftInThePauseMenuDoesNotCarryIntoTheNextGame()
    {
        DateManager.Stg_Serect = 1;
        // The dash is started, then left through the pause menu's map button to the stage select.
        Run("load Game", "click Canvas/Start Btn_Skip", "click Katamari/Ball Btn_Dash", "click Canvas/Stop Btn_Stop", "click Canvas/Stop Btn_Map", "wait 0.5");
        Run("click Manager/Stg_Serect_Mangaer Btn_Set 1", "wait 0.5", "click Canvas/Start Btn_Skip");
        Assert.DoesNotContain("[sound] SE52", Run("wait 1"));
        // The new game plays no SE52, and the static Move is back at 0.
        Assert.Equal(0, KatamariManager.Move);
    }
}
