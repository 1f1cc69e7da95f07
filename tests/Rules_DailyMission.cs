using System;
using UnityEngine;
using Xunit;

public class Rules_DailyMission : Play
{
    static void Ready(int chars, int stages)
    {
        for (int i = 1; i <= chars; i++) DateManager.Char_Get[i] = 1;
        for (int i = 1; i <= stages; i++) DateManager.Stg_Clear[i] = 2;
    }

    static void EndsAt(DateTime end)
    {
        PlayerPrefs.SetString("MissonTime", end.ToBinary().ToString());
    }

    static DateTime SavedEnd => DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("MissonTime")));

    [Fact]
    public void NoMissionWithTooFewCharactersOrStages()
    {
        Ready(3, 3);
        Run("load Stg_Serect");
        Assert.False(Shown("Canvas/Btn_Misson"));
        DateManager.Char_Get[4] = 1;
        DateManager.Stg_Clear[3] = 0;
        Run("load Stg_Serect");
        Assert.False(Shown("Canvas/Btn_Misson"));
        Assert.Equal(0, DateManager.Stg_Misson[0]);
    }

    [Fact]
    public void FourCharactersAndThreeStagesStartAMissionUntilMidnight()
    {
        Ready(4, 3);
        Run("load Stg_Serect", "wait 1.1");
        Assert.Equal(new Vector3(-250, 200, 0), GameObject.Find("Canvas/Btn_Misson").transform.position);
        Assert.Equal(1, DateManager.Stg_Misson[0]);
        Assert.InRange(DateManager.Stg_Misson[1], 1, 3);
        Assert.InRange(DateManager.Stg_Misson[2], 1, 4);
        Assert.Equal(DateTime.Today.AddDays(1), SavedEnd);
    }

    [Fact]
    public void ClearedMissionShowsTheRewardAndItsButtonGives25Coins()
    {
        DateManager.Stg_Misson = new[] { 1, 2, 3, 1, 1 };
        EndsAt(DateTime.Now.AddHours(1));
        Run("load Stg_Serect");
        Assert.False(Shown("Canvas/Btn_Misson"));
        Assert.Contains("ケンタ", TextAt("Canvas/MissonGet/Text"));
        Run("click Manager/DailyMissonMangaer Btn_coin_get");
        Assert.Equal(25, DateManager.Item_Coin);
        Assert.Equal(0, DateManager.Stg_Misson[4]);
        Assert.False(Shown("Canvas/MissonGet"));
    }

    [Fact]
    public void ClearedMissionBeforeItsEndHidesTheButton()
    {
        DateManager.Stg_Misson = new[] { 1, 2, 3, 1, 0 };
        EndsAt(DateTime.Now.AddHours(1));
        Run("load Stg_Serect", "wait 1");
        Assert.False(Shown("Canvas/Btn_Misson"));
        Assert.False(Shown("Canvas/MissonGet"));
        Assert.Equal(new[] { 1, 2, 3, 1, 0 }, DateManager.Stg_Misson);
    }

    [Fact]
    public void ExpiredRunningMissionIsRenewed()
    {
        Ready(4, 3);
        DateManager.Stg_Misson = new[] { 1, 2, 3, 0, 0 };
        // a whole minute ago: the seconds part of the time left is 0
        EndsAt(DateTime.Now.AddMinutes(-1));
        Run("load Stg_Serect");
        Assert.Equal(DateTime.Today.AddDays(1), SavedEnd);
        Assert.True(Shown("Canvas/Btn_Misson"));
    }

    [Fact]
    public void ChallengePlaysTheRunningMissionsStageAndCharacter()
    {
        DateManager.Stg_Misson = new[] { 1, 3, 2, 0, 0 };
        EndsAt(DateTime.Now.AddHours(1));
        Run("load Stg_Serect", "click Manager/DailyMissonMangaer Btn_Tyousen", "wait 1");
        Assert.Equal("Game", Engine.ActiveScene);
        Assert.Equal(3, DateManager.Stg_Serect);
        Assert.Equal(2, DateManager.Char_Serect);
    }
}
