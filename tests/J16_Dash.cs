/*
 * Touches coin and dash items on stage 1 with the katamari trigger. Each coin adds one to the
 * saved count and plays SE6. Each dash item lights one of the five gauge pieces, and the fifth
 * fires a dash: Move goes to 2, then to 3 with extra speed, then back to 0 with the gauge emptied.
 * The dash button can also fire one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J16_Dash : Play
{
    const string P = "GameMangaer/Stg/Stg1_naka1(Clone)/";

    /// <summary>
    /// Counts the gauge pieces shown, from 0 to 5.
    /// </summary>
    static int Gauge() => Enumerable.Range(0, 5).Count(i => Shown("Canvas/Dash/Gauge" + i));

    [Fact]
    public void J16_CoinsCountAndFiveDashItemsFireADash()
    {
        DateManager.Stg_Serect = 1;
        DateManager.Item_Coin = 5;
        Run("load Game", "click Canvas/Start Btn_Skip");
        string said = Run("touch Katamari/Trigger " + P + "Coin", "touch Katamari/Trigger " + P + "Coin");
        Assert.Equal(7, DateManager.Item_Coin);
        Assert.Equal("7", TextAt("Canvas/Coin/Text"));
        Assert.Contains("[sound] SE6", said);

        for (int i = 1; i <= 4; i++)
        {
            // i % 2 alternates between DashItem1 and DashItem0.
            Run("touch Katamari/Trigger " + P + "DashItem" + i % 2);
            Assert.Equal(i, Gauge());
        }
        Assert.Equal(0, KatamariManager.Move);
        said = Run("touch Katamari/Trigger " + P + "DashItem0");
        Assert.Contains("[sound] SE10", said);
        Assert.Equal(2, KatamariManager.Move);
        Assert.True(Shown("Canvas/DashEffect"));
        said = Run("wait 1");
        Assert.Contains("[sound] SE52", said);
        Assert.Equal(3, KatamariManager.Move);
        // faster than the roll's 12 at level 1
        Assert.True(GameObject.Find("Katamari").GetComponent<Rigidbody>().velocity.z > 15);
        Run("wait 2");
        Assert.Equal(0, KatamariManager.Move);
        Assert.Equal(0, Gauge());
        Assert.False(Shown("Canvas/DashEffect"));

        // the dash button fires one too
        Run("click Katamari/Ball Btn_Dash", "wait 1");
        Assert.Equal(3, KatamariManager.Move);
    }
}
