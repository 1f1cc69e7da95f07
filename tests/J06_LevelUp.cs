/*
 * Walks the level-up shop in Stg_Serect starting from 180 coins. A katamari level-up costs 100 and
 * a time level-up 80, each confirmed through the LvUp dialog. A third attempt with no coins left
 * opens the Okanenai notice instead of the dialog. After each purchase the test checks
 * Katamari_Date, the coin label, the Lv sprite, the next price and the character animator.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J06_LevelUp : Play
{
    const string Lv = "click Manager/LvUpMangaer ";

    [Fact]
    public void J06_LevelUpTakesCoinsRaisesLevelSpinsThePlanetOrSaysNoCoins()
    {
        DateManager.Item_Coin = 180;
        DateManager.Tutorial = new[] { 1, 1, 1, 1, 1, 0, 0 };
        Run("load Stg_Serect");
        Assert.Equal("100C", TextAt("Canvas/KatamariLV/Kakaku/Text"));
        Assert.Equal("80C", TextAt("Canvas/TimeLV/Kakaku/Text"));
        Run(Lv + "Btn_Katamari");
        Assert.Equal("100Cで、レベルアップ！", TextAt("Canvas/LvUp/Btn_Ok/Text"));
        // Confirming plays SE8 and then SE5 in that order; 180 - 100 leaves the 80 shown on the
        // coin label, and the next price reads 200C.
        string o = Run(Lv + "Btn_Lv_Ok", "frames 10");
        Assert.Contains("[sound] SE8\n[sound] SE5", o);
        Assert.False(Shown("Canvas/LvUp"));
        Assert.Equal(2, DateManager.Katamari_Date[0]);
        Assert.Equal("80", TextAt("Canvas/Coin/Text"));
        Assert.Equal("Lv2", GameObject.Find("Canvas/KatamariLV/Lv").GetComponent<Image>().sprite.name);
        Assert.Equal("200C", TextAt("Canvas/KatamariLV/Kakaku/Text"));
        Animator chara = GameObject.Find("Main Camera/ouji(Clone)").GetComponent<Animator>();
        Assert.Equal(2, chara.GetInteger("Ugoki"));
        Assert.True(GameObject.Find("Katamari").transform.rotation != Quaternion.identity);

        // The remaining 80 coins buy the time level and leave exactly 0. After 1.5 s the animator
        // is back at 0 and the planet's MoveRevolution is disabled.
        Run(Lv + "Btn_Time", Lv + "Btn_Lv_Ok", "wait 1.5");
        Assert.Equal(new[] { 2, 2 }, new[] { DateManager.Katamari_Date[0], DateManager.Katamari_Date[1] });
        Assert.Equal(0, DateManager.Item_Coin);
        Assert.Equal(0, chara.GetInteger("Ugoki"));
        Assert.False(GameObject.Find("Katamari").GetComponent<MoveRevolution>().enabled);

        // With 0 coins the dialog stays closed and the shortage notice opens; closing it leaves
        // the time level at 2.
        Run(Lv + "Btn_Time");
        Assert.False(Shown("Canvas/LvUp"));
        Assert.StartsWith("あら、コインが足りない", TextAt("Canvas/Okanenai/Text"));
        Run(Lv + "Btn_okanenai_Exit");
        Assert.False(Shown("Canvas/Okanenai"));
        Assert.Equal(2, DateManager.Katamari_Date[1]);
    }
}
