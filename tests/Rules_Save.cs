/*
 * Checks that pause saves every field the state command prints, and that the clear of stage 7, the
 * table's last entry, survives a quit and restart.
 */
using UnityEngine;
using Xunit;

public class Rules_Save : Play
{
    [Fact]
    public void PauseSavesEveryField()
    {
        J02_Save.SetProgress();
        string state = Run("state");
        Run("pause");
        J02_Save.Start(Folder);
        Assert.Equal(state, Run("state"));
    }

    [Fact]
    public void LastStageClearSurvivesARestart()
    {
        DateManager.Stg_Clear[7] = 2;
        Run("quit");
        J02_Save.Start(Folder);
        Assert.Equal(new[] { 1, 1, 0, 0, 0, 0, 0, 2 }, DateManager.Stg_Clear);
    }
}
