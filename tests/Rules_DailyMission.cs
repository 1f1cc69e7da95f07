/*
 * Checks when the stage select starts, hides or renews the daily mission. A mission starts only
 * with at least four characters owned and stages 1 to 3 cleared. Its end is saved in PlayerPrefs
 * under MissonTime as a ToBinary string. Stg_Misson holds a running flag, the stage, the character
 * and a cleared flag.
 */
using System;
using UnityEngine;
using Xunit;

public class Rules_DailyMission : Play
{
    /// <summary>
    /// Marks characters 1 to chars as owned and stages 1 to stages as cleared with value 2.
    /// </summary>
    internal static void Ready(int chars, int stages)
    {
        for (int i = 1; i <= chars; i++) DateManager.Char_Get[i] = 1;
        for (int i = 1; i <= stages; i++) DateManager.Stg_Clear[i] = 2;
    }

    internal static void EndsAt(DateTime end)
    {
        PlayerPrefs.SetString("MissonTime", end.ToBinary().ToString());
    }

    /// <summary>
    /// The next midnight, read fresh on each use.
    /// </summary>
    static DateTime Midnight => DateTime.Today.AddDays(1);

    // the saved end is the midnight after the load, whether or not the run crossed one
    static void EndsAtMidnight(DateTime before)
    {
        Assert.Contains(DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("MissonTime"))), new[] { before, Midnight });
    }

    [Fact]
    public void NoMissionWithTooFewCharactersOrStages()
    {
        // Three characters are too few; with four, stage 3 uncleared still blocks the mission, and
        // Stg_Misson[0] stays 0.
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
        DateTime before = Midnight;
        Run("load Stg_Serect", "wait 1.1");
        // After 1.1 seconds the mission button has reached (−250, 200, 0).
        Assert.Equal(new Vector3(-250, 200, 0), GameObject.Find("Canvas/Btn_Misson").transform.position);
        Assert.Equal(1, DateManager.Stg_Misson[0]);
        // The drawn stage is within 1 to 3 and the character within 1 to 4, the counts Ready gave.
        Assert.InRange(DateManager.Stg_Misson[1], 1, 3);
        Assert.InRange(DateManager.Stg_Misson[2], 1, 4);
        EndsAtMidnight(before);
    }

    [Fact]
    public void ClearedMissionBeforeItsEndHidesTheButton()
    {
        // The fourth entry marks the mission cleared, and its end is an hour away: nothing shows
        // and nothing changes.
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
        DateTime before = Midnight;
        Run("load Stg_Serect");
        // The expired end is replaced by the coming midnight, and the button shows again.
        EndsAtMidnight(before);
        Assert.True(Shown("Canvas/Btn_Misson"));
    }
}
