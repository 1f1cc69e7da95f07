/*
 * Checks DateManager.ScreenChange. The scene still has not changed after two frames but has
 * changed after a one-second wait, and the captured output holds the music stop and ad lines. With
 * Katamari_Date[3] at 3, the stage select brings an interstitial ad; with it at 2, no ad line
 * appears.
 */
using System.Text;
using UnityEngine;
using Xunit;

public class J03_SceneChange : Play
{
    [Fact]
    public void J03_ScreenChangeStopsMusicSetsAdsAndFadesToTheScene()
    {
        Run("load Stg_Serect");
        var o = new StringBuilder();
        // All engine output goes into the builder, so the test can compare the exact sequence of
        // stop and ad lines.
        Engine.Out = s => o.AppendLine(s);
        DateManager.ScreenChange(2);
        Run("frames 2");
        Assert.Equal("Stg_Serect", Engine.ActiveScene);
        Run("wait 1");
        Assert.Equal("Game", Engine.ActiveScene);
        Assert.Equal("[stop] Bgm0\n[ad] banner hide", o.ToString().Trim());

        DateManager.Katamari_Date[3] = 3;
        DateManager.ScreenChange(4);
        Run("wait 1");
        Assert.Equal("Stg_Serect", Engine.ActiveScene);
        Assert.StartsWith("[stop] Bgm0\n[ad] banner hide\n[ad] banner show\n[ad] interstitial show\n", o.ToString());

        DateManager.Katamari_Date[3] = 2;
        o.Clear();
        DateManager.ScreenChange(5);
        // Two changes are asked for before the wait, and the scene reached afterwards is
        // Space_World.
        DateManager.ScreenChange(9);
        Run("wait 1");
        Assert.Equal("Space_World", Engine.ActiveScene);
        Assert.DoesNotContain("[ad]", o.ToString());

        DateManager.ScreenChange(8);
        Run("wait 1");
        Assert.Equal("Itoko", Engine.ActiveScene);
    }
}
