/*
 * Checks that the game opens on Title with the default progress and flag set, and that static
 * progress and the manager objects outlive a restart and a scene load.
 */
using UnityEngine;
using Xunit;

public class J01_Start : Play
{
    [Fact]
    public void J01_StartKeepsTheManagersAndOpensTitleWithTheDefaults()
    {
        Assert.Equal("Title", Engine.ActiveScene);
        Assert.NotNull(Object.FindObjectOfType<DateManager>());
        Assert.Equal(new[] { 1, 1, 1, 0, 0 }, DateManager.Katamari_Date);
        Assert.Equal(1, PlayerPrefs.GetInt("flg"));

        DateManager.Item_Coin = 321;
        // Item_Coin is set just before restarting, so the assertion shows a restart does not reset
        // it.
        Restart();
        Assert.Equal(321, DateManager.Item_Coin);
        Run("load Stg_Serect");
        Assert.NotNull(Object.FindObjectOfType<AudioManager>());
        Assert.NotNull(Object.FindObjectOfType<AdMobManager>());
    }
}
