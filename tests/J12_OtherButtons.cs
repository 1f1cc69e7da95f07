/*
 * Checks the remaining Stg_Serect buttons: the rocket leads to Space_World, gacha loads Gacha, and
 * the games button logs its page url.
 */
using UnityEngine;
using Xunit;

public class J12_OtherButtons : Play
{
    const string S = "click Manager/Stg_Serect_Mangaer ";

    [Fact]
    public void J12_RocketFliesToSpaceGachaOpensAndGamesOpensItsPage()
    {
        DateManager.Tutorial = new[] { 1, 1, 0, 0, 1, 0, 0 };
        Run("load Stg_Serect", "wait 2");
        Transform roket = GameObject.Find("Canvas/Btn_Roket").transform;
        Assert.Equal(367f, roket.localPosition.y);
        // After the two-second wait the rocket sits at y 367. Fifty frames after the press it has
        // passed 400 and SE3 has played, and the scene changes a second later.
        Assert.Contains("[sound] SE3", Run(S + "Btn_Roket", "frames 50"));
        Assert.True(roket.localPosition.y > 400);
        Run("wait 1");
        Assert.Equal("Space_World", Engine.ActiveScene);

        Run("load Stg_Serect", S + "Btn_Gacha", "wait 1");
        Assert.Equal("Gacha", Engine.ActiveScene);
        Run("load Stg_Serect");
        Assert.Contains("[url] http://release.games.example/games_new", Run(S + "Btn_Games"));
    }
}
