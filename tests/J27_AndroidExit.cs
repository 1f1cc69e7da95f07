/*
 * Checks that Escape, two frames after an AndroidExit object appears, quits and prints [quit] only
 * when the host was started with UNITY_PLATFORM set to Android.
 */
using System;
using UnityEngine;
using Xunit;

public class J27_AndroidExit : Play
{
    static string BackKey()
    {
        return Run("new Exit", "add Exit AndroidExit", "frames 2", "key Escape");
    }

    [Fact]
    public void J27_BackKeyQuitsOnAndroidOnly()
    {
        Assert.Equal("", BackKey());
        Assert.False(Engine.QuitRequested);

        Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        try
        {
            Host.Start(Folder);
        }
        finally
        {
            // The variable is cleared before the key is pressed and the quit still happens, so the
            // platform is fixed by Host.Start; clearing it in finally keeps later tests off
            // Android.
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
        }
        Assert.Equal("[quit]\n", BackKey());
        Assert.True(Engine.QuitRequested);
    }
}
