/*
 * Checks that progress written into DateManager's static fields outlives a quit. SetProgress fills
 * the fields, Start clears them and starts the host again on the same folder, and the state text
 * after the restart must match the one taken before the quit.
 */
using UnityEngine;
using Xunit;

public class J02_Save : Play
{
    internal static void SetProgress()
    {
        DateManager.Item_Coin = 1234;
        DateManager.Katamari_Date = new[] { 3, 4, 1, 2, 0 };
        // These lines index arrays in place, so DateManager's arrays must already exist; calling
        // SetProgress after Start has nulled them would throw.
        DateManager.Stg_Clear[2] = 2;
        DateManager.Best_Score = 5678;
        DateManager.Char_Get[5] = DateManager.Char_New[5] = 1;
        DateManager.Char_Serect = 5;
        DateManager.Stg_Misson = new[] { 1, 2, 5, 1, 0 };
        DateManager.Tutorial[1] = 1;
        DateManager.ReviewCnt = 7;
    }

    /// <summary>Forgets the progress held in memory, then starts again on the same folder.</summary>
    internal static void Start(string folder)
    {
        // Clearing every field first means any value seen after Host.Start was read back from the
        // folder, not left over in memory.
        DateManager.Item_Coin = DateManager.Best_Score = DateManager.Char_Serect = DateManager.ReviewCnt = 0;
        DateManager.Katamari_Date = DateManager.Stg_Clear = DateManager.Char_Get = DateManager.Char_New =
            DateManager.Stg_Misson = DateManager.Tutorial = null;
        Host.Start(folder);
    }

    [Fact]
    public void J02_ProgressSavedOnQuitComesBackAtTheNextStart()
    {
        SetProgress();
        string state = Run("state");
        Run("quit");
        Start(Folder);
        Assert.Equal(state, Run("state"));
        Assert.Equal(1234, DateManager.Item_Coin);
        Assert.Equal(new[] { 1, 2, 5, 1, 0 }, DateManager.Stg_Misson);
        Assert.Equal(5, DateManager.Char_Serect);
    }
}
