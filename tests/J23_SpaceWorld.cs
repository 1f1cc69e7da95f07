/*
 * Loads Space_World with three planets made and the third marked new. Planet2 shows while Planet3
 * and Planet4 are hidden, the king names the new planet, and the best of 12345 mm is split into
 * 12m, 34cm and 5mm. Planet3 then appears with SE64 and SE19 and settles back to scale 1, and
 * New_Wakusei is cleared. The back button sends the rocket down before an interstitial ad and
 * Stg_Serect.
 */
using UnityEngine;
using Xunit;

public class J23_SpaceWorld : Play
{
    [Fact]
    public void J23_SpaceWorldShowsPlanetsWordsBestAndBouncesTheNewPlanetThenGoesBack()
    {
        DateManager.Katamari_Date[3] = 3;
        DateManager.New_Wakusei = 3;
        DateManager.Best_Score = 12345;
        Run("load Space_World");
        Assert.True(Shown("Planets/Planet2"));
        Assert.False(Shown("Planets/Planet3"));
        Assert.False(Shown("Planets/Planet4"));
        Assert.Equal("素敵ナ<color=red>金星</color>デキタジャナイ", TextAt("Canvas/Ousama/Text"));
        Assert.Equal("<size=20>12m</size><size=18>34cm</size><size=16>5mm</size>", TextAt("Canvas/Best/Text"));
        Animator kuti = GameObject.Find("Canvas/Ousama/Kuti").GetComponent<Animator>();
        Assert.Equal(1, kuti.GetInteger("Ugoki"));

        string o = Run("wait 1.3");
        Assert.Contains("[sound] SE64\n[sound] SE19", o);
        Assert.True(GameObject.Find("Planets/Planet3").transform.localScale.x > 1.1f);
        Assert.Equal(0, DateManager.New_Wakusei);
        Run("wait 1");
        Assert.Equal(1f, GameObject.Find("Planets/Planet3").transform.localScale.x, 3);
        Assert.Equal(0, kuti.GetInteger("Ugoki"));

        Transform roket = GameObject.Find("Canvas/Roket").transform;
        float y = roket.localPosition.y;
        o = Run("click Manager/Uchu_Mangaer Btn_Modoru", "wait 0.9");
        Assert.Contains("[sound] SE3", o);
        Assert.True(roket.localPosition.y < y - 100);
        Assert.Contains("[ad] interstitial show", Run("wait 0.5"));
        Assert.Equal("Stg_Serect", Engine.ActiveScene);
    }
}
