/*
 * Checks the shared helpers. MyFunction formats numbers, splits seconds, shuffles arrays and
 * copies lists. DateSaveLoad stores arrays and 2-D tables in PlayerPrefs under one key per
 * element. CountDownTime records its first run's time and keeps it. CoinKeisanMangaer adds to the
 * coins within 0 to 99999. SingletonMonoBehaviour finds an instance once and keeps it until it is
 * destroyed. A purchase calls the Java object in a set order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class J31_Helpers : Play
{
    [Fact]
    public void J31_MyFunctionFormatsSplitsShufflesAndCopies()
    {
        // Comma groups thousands: 999 stays bare and 1234567 becomes 1,234,567.
        Assert.Equal(new[] { "999", "1,000", "123,456", "1,234,567" }, new[] { 999, 1000, 123456, 1234567 }.Select(MyFunction.Comma));
        Assert.Equal(new[] { "0007", "0042" }, new[] { MyFunction.Suuji10(7), MyFunction.Suuji10(42) });
        Assert.Equal(new[] { "05", "12" }, new[] { MyFunction.Suuji2(5), MyFunction.Suuji2(12) });
        // SuujiZero pads the number to the given width after the prefix; 123 is wider than 2 and
        // stays whole.
        Assert.Equal(new[] { "s007", "s123" }, new[] { MyFunction.SuujiZero("s", 3, 7), MyFunction.SuujiZero("s", 2, 123) });
        // The result lists seconds first: 3725 = 1 h 2 min 5 s gives {5, 2, 1}.
        Assert.Equal(new[] { 5, 2, 1 }, MyFunction.TimeSecond(3725));
        int[] a = Enumerable.Range(0, 20).ToArray();
        // The shuffle works in place: the same array comes back with its order changed and its
        // values kept.
        Assert.Same(a, MyFunction.ShuffleIntAry(a));
        Assert.NotEqual(Enumerable.Range(0, 20), a);
        Assert.Equal(Enumerable.Range(0, 20), a.OrderBy(x => x));
        var src = new List<int> { 4, 8, 15 };
        // The copy is a separate list, so writing to it leaves src as it was.
        List<int> copy = MyFunction.ListCopyInt(src);
        copy[0] = 9;
        Assert.Equal(new[] { 4, 8, 15 }, src);
        Assert.Equal(new[] { 9, 8, 15 }, copy);
    }

    [Fact]
    public void J31_DateSaveLoadKeepsArraysAndTables()
    {
        DateSaveLoad.Save_Int("a", new[] { 3, 1, 4 });
        // Each element gets its own key, the name plus the index: a1 holds a[1] = 1.
        Assert.Equal(1, PlayerPrefs.GetInt("a1"));
        // Asking for 4 values where only 3 were saved gives 0 for the missing a3.
        Assert.Equal(new[] { 3, 1, 4, 0 }, DateSaveLoad.Load_Int("a", 4));
        DateSaveLoad.Save_Int_List("l", new List<int> { 7, 9 });
        Assert.Equal(new[] { 7, 9 }, DateSaveLoad.Load_Int_List("l", 2));
        DateSaveLoad.Save_Float("f", new[] { 1.5f, -2f });
        Assert.Equal(new[] { 1.5f, -2f }, DateSaveLoad.Load_Float("f", 2));
        DateSaveLoad.Save_String("s", new[] { "x", "y" });
        Assert.Equal(new[] { "x", "y" }, DateSaveLoad.Load_String("s", 2));
        int[,] m = { { 1, 2, 3 }, { 4, 5, 6 } };
        DateSaveLoad.Save_Int_2jigen("m", m, 3, 2);
        // m is [2,3] and is saved with sizes 3 and 2; key m1_2 holds m[1,2] = 6.
        Assert.Equal(6, PlayerPrefs.GetInt("m1_2"));
        Assert.Equal(m, DateSaveLoad.Load_Int_2jigen("m", 3, 2));
        string[,] t = { { "a", "b" }, { "c", "d" } };
        DateSaveLoad.Save_String_2jigen("t", t, 2, 2);
        Assert.Equal(t, DateSaveLoad.Load_String_2jigen("t", 2, 2));
        float[,] f = { { 0.5f }, { 2.5f } };
        DateSaveLoad.Save_Float_2jigen("g", f, 1, 2);
        Assert.Equal(f, DateSaveLoad.Load_Float_2jigen("g", 1, 2));
    }

    [Fact]
    public void J31_CountDownTimeKeepsTheFirstRunsTime()
    {
        Run("new C1", "add C1 CountDownTime", "frames 1");
        // The first run stores DateTime.Now as a ToBinary string under Key.
        DateTime first = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("Key")));
        Assert.InRange((DateTime.Now - first).TotalMinutes, 0, 1);
        string old = new DateTime(2020, 1, 2).ToBinary().ToString();
        PlayerPrefs.SetString("Key", old);
        Run("new C2", "add C2 CountDownTime", "frames 1");
        // A second CountDownTime keeps the earlier saved time rather than its own.
        Assert.Equal(old, PlayerPrefs.GetString("Key"));
    }

    [Fact]
    public void J31_CoinsClampAndSizesSplit()
    {
        DateManager.Item_Coin = 50;
        // 50 − 80 is clamped to 0, and 99990 + 20 stops at 99999.
        CoinKeisanMangaer.Coin_Set(-80);
        Assert.Equal(0, DateManager.Item_Coin);
        DateManager.Item_Coin = 99990;
        CoinKeisanMangaer.Coin_Set(20);
        Assert.Equal(99999, DateManager.Item_Coin);
        CoinKeisanMangaer.Coin_Set(-5);
        Assert.Equal(99994, DateManager.Item_Coin);
    }

    [Fact]
    public void J31_SingletonFindsOnceAndKeepsIt()
    {
        var log = new List<string>();
        Engine.Out = log.Add;
        // With no Item3D present, Instance is null and one error is logged; Engine.Out collects it
        // here rather than Run.
        Assert.Null(SingletonMonoBehaviour<Item3D>.Instance);
        Assert.Equal(new[] { "[error] Item3Dis nothing" }, log);
        var a = new GameObject("A", typeof(Item3D)).GetComponent<Item3D>();
        var b = new GameObject("B", typeof(Item3D)).GetComponent<Item3D>();
        Assert.Same(a, SingletonMonoBehaviour<Item3D>.Instance);
        a.gameObject.SetActive(false);
        // The first object found is kept, even once it is inactive.
        Assert.Same(a, SingletonMonoBehaviour<Item3D>.Instance);
        UnityEngine.Object.Destroy(a.gameObject);
        Run("frames 1");
        // After the destroy has taken effect a frame later, the lookup finds b.
        Assert.Same(b, SingletonMonoBehaviour<Item3D>.Instance);
    }

    [Fact]
    public void J31_PurchaseForwardsToTheJavaObject()
    {
        // A successful purchase reads the product id, prints it and records resolution 3, in that
        // order.
        Assert.Equal("[java] getProductId()\nProductId coins100\n[java] recordResolution(3)\n", Run("purchase coins100 Success"));
    }
}
