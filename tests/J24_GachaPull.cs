/*
 * Pulls the single gacha with 1300 coins. The pull costs 200 and plays SE1, the label shows a
 * thousands separator, and the katamari rolls forward. Pressing Btn_Gacha 5 while it rolls takes
 * no coins and leaves Gacha_kai at 1. Touching the wall freezes the katamari and shows the
 * particles, then Gacha_Get opens with one drawn character between 1 and 23, marked new and
 * recorded as owned.
 */
using UnityEngine;
using Xunit;

public class J24_GachaPull : Play
{
    [Fact]
    public void J24_OnePullPaysRollsIntoTheWallDrawsAndOpensTheReveal()
    {
        DateManager.Item_Coin = 1300;
        Run("load Gacha");
        Assert.Equal("1,300", TextAt("Canvas/Coin/Text"));
        string o = Run("click Manager/GachaManager Btn_Gacha 1", "wait 0.5");
        Assert.Contains("[sound] SE1", o);
        Assert.Equal(1100, DateManager.Item_Coin);
        Assert.Equal("1,100", TextAt("Canvas/Coin/Text"));
        Assert.True(GameObject.Find("Katamari").transform.position.z > -3);

        Run("click Manager/GachaManager Btn_Gacha 5");
        Assert.Equal(1100, DateManager.Item_Coin);
        Assert.Equal(1, DateManager.Gacha_kai);

        Run("touch Katamari/Trigger Kabe");
        Assert.True(GameObject.Find("Katamari").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Shown("Katamari/Particle"));
        Run("wait 1");
        Assert.Equal("Gacha_Get", Engine.ActiveScene);
        int c = Assert.Single(DateManager.Gacha_List);
        Assert.InRange(c, 1, 23);
        Assert.True(DateManager.Gacha_New[0]);
        Assert.Equal(1, DateManager.Char_Get[c]);

        Run("load Gacha", "click Manager/GachaManager Btn_Back", "wait 1");
        Assert.Equal("Stg_Serect", Engine.ActiveScene);
    }
}
