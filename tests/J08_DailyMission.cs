/*
 * Runs the daily mission from start to finish. Rules_DailyMission.Ready prepares the mission, the
 * button counts the hours to midnight, and the info panel names the character and stage. The
 * challenge button starts Game with them, and a time-out over the goal completes the mission. The
 * reward dialog then pays 25 coins.
 */
using System;
using UnityEngine;
using Xunit;

public class J08_DailyMission : Play
{
    const string M = "click Manager/DailyMissonMangaer ";

    /// <summary>
    /// TimeSpan.Hours keeps whole hours and drops the minutes, so 5 h 40 min before midnight gives
    /// 5.
    /// </summary>
    static int HoursLeft() => (DateTime.Today.AddDays(1) - DateTime.Now).Hours;

    [Fact]
    public void J08_MissionCountsDownPlaysItsStageAndCharacterAndPays25Coins()
    {
        Rules_DailyMission.Ready(4, 3);
        int before = HoursLeft();
        Run("load Stg_Serect", "wait 1.1");
        // the hours to midnight, before or after the run if it crossed an hour
        Assert.Contains(TextAt("Canvas/Btn_Misson/Time").Substring(0, 4), new[] { $"あと{before:00}", $"あと{HoursLeft():00}" });
        // The stage and character are read back from Stg_Misson, so the later checks follow
        // whatever the mission holds.
        int stage = DateManager.Stg_Misson[1], chara = DateManager.Stg_Misson[2];
        Run(M + "Btn_misson");
        Assert.Contains(Item_Date.Char_Name[chara] + "</color></size>ガ<size=35><color=#00ff7f>Stage" + stage, TextAt("Canvas/DailyMisson/Text"));
        Run(M + "Btn_exit");
        Assert.False(Shown("Canvas/DailyMisson"));

        Run(M + "Btn_Tyousen", "wait 1", "click Canvas/Start Btn_Skip");
        Assert.Equal("Game", Engine.ActiveScene);
        Assert.Equal(new[] { stage, chara }, new[] { DateManager.Stg_Serect, DateManager.Char_Serect });
        // time runs out with the katamari over the goal
        Fields.Set(UnityEngine.Object.FindObjectOfType<GameMangaer>(), "_timeCnt", 0.01f);
        Run("wait 10", "load Stg_Serect");
        // Once the mission is cleared, its button is gone on the next load and the reward dialog
        // opens in its place.
        Assert.False(Shown("Canvas/Btn_Misson"));
        Assert.StartsWith("<size=40><color=#00bfff>" + Item_Date.Char_Name[chara], TextAt("Canvas/MissonGet/Text"));
        Run(M + "Btn_coin_get");
        Assert.Equal(25, DateManager.Item_Coin);
        Assert.Equal("25", TextAt("Canvas/Coin/Text"));
        Assert.False(Shown("Canvas/MissonGet"));
    }
}
