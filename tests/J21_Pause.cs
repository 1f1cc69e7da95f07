/*
 * Pauses Game on stage 1 and checks that neither the katamari's z nor the clock changes for a
 * second. Btn_Exit resumes both, and the restart, map and title buttons load Game, Stg_Serect and
 * Title.
 */
using UnityEngine;
using Xunit;

public class J21_Pause : Play
{
    static float Z() => GameObject.Find("Katamari").transform.position.z;

    static string Clock() => TextAt("Canvas/Time/Hun") + ":" + TextAt("Canvas/Time/Min");

    [Fact]
    public void J21_PauseStopsThePlayResumeGoesOnAndTheMenuLeaves()
    {
        DateManager.Stg_Serect = 1;
        Run("load Game", "click Canvas/Start Btn_Skip", "wait 0.2");
        // pressed twice, one resume still lets the play go on
        string said = Run("click Canvas/Stop Btn_Stop", "click Canvas/Stop Btn_Stop");
        Assert.Contains("[sound] SE1", said);
        Assert.True(Shown("Canvas/Stop/Menu"));
        float z = Z();
        string clock = Clock();
        Run("wait 1");
        Assert.Equal(z, Z());
        Assert.Equal(clock, Clock());

        Run("click Canvas/Stop Btn_Exit", "wait 1");
        Assert.False(Shown("Canvas/Stop/Menu"));
        Assert.True(Z() > z + 5);
        Assert.NotEqual(clock, Clock());

        // Restart reloads Game and shows the skip button again, so the intro starts over.
        Run("click Canvas/Stop Btn_Stop", "click Canvas/Stop Btn_ReStart", "wait 0.5");
        Assert.Equal("Game", Engine.ActiveScene);
        Assert.True(Shown("Canvas/Start/Btn_Skip"));
        Run("click Canvas/Stop Btn_Map", "wait 0.5");
        Assert.Equal("Stg_Serect", Engine.ActiveScene);
        // The title button is pressed here without opening the menu first.
        Run("load Game", "click Canvas/Stop Btn_Title", "wait 0.5");
        Assert.Equal("Title", Engine.ActiveScene);
    }
}
