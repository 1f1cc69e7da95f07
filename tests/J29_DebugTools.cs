/*
 * Exercises the debug screens. Stg_Debug starts with its panel hidden and its texts showing the
 * saved levels. Its buttons write the saved values and update their texts, and they also set or
 * zero the coins and clear saved data. TestItemChk steps to the next item and places and labels
 * it. testDebug survives only while logging is enabled. Test_KatamariScale logs the x scale of its
 * Lv1 to Lv24 children. test8 spawns an object at the camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J29_DebugTools : Play
{
    /// <summary>
    /// Prefix for calling a method on the Dbg object; the method name and an optional integer
    /// argument follow it.
    /// </summary>
    const string Dbg = "click Dbg ";

    [Fact]
    public void J29_StgDebugSetsTheSavedValuesAndTheirTexts()
    {
        // Set before the load so the Wk text can be seen showing the stored 4 at start.
        DateManager.Katamari_Date[3] = 4;
        Run("new Dbg", "new Panel Dbg");
        foreach (string n in new[] { "Lv", "Time", "Dash", "Wk" })
        {
            Run("new " + n + " Dbg", "add Dbg/" + n + " Text");
        }
        Run("add Dbg Stg_Debug _stg_debug=@Dbg/Panel _lv=@Dbg/Lv _time=@Dbg/Time _dashu=@Dbg/Dash _wakusei=@Dbg/Wk _rootMangaer=@Dbg", "frames 1");
        Assert.False(Shown("Dbg/Panel"));
        Assert.Equal("1", TextAt("Dbg/Lv"));
        Assert.Equal("4", TextAt("Dbg/Wk"));
        Run(Dbg + "Stg_OnOff", Dbg + "Btn_Lv 5", Dbg + "Btn_Time 3", Dbg + "Btn_Dash 2", Dbg + "Btn_Wakusei 6");
        Assert.True(Shown("Dbg/Panel"));
        // Btn_Lv, Btn_Time, Btn_Dash and Btn_Wakusei write Katamari_Date[0] to [3] in that order;
        // the fifth entry is untouched and stays 0.
        Assert.Equal(new[] { 5, 3, 2, 6, 0 }, DateManager.Katamari_Date);
        Assert.Equal(new[] { "5", "3", "2", "6" }, new[] { "Lv", "Time", "Dash", "Wk" }.Select(n => TextAt("Dbg/" + n)));
        Run(Dbg + "Coin_Plus");
        Assert.Equal(99999999, DateManager.Item_Coin);
        Run(Dbg + "Coin_0", Dbg + "Btn_DateClear");
        Assert.Equal(0, DateManager.Item_Coin);
        // After Btn_DateClear the saved int flg reads 0.
        Assert.Equal(0, PlayerPrefs.GetInt("flg"));
    }

    [Fact]
    public void J29_ItemViewerScaleLogTestDebugAndTest8()
    {
        // The Item3D on It0 gets both It0 and It1 as its items; It1 is deactivated next so the
        // check can see Btn_Next show it again.
        Run("new Chk", "new GetItem Chk", "new Item Chk", "new It0 Chk", "new It1 Chk", "add Chk/It0 Item3D _item=@Chk/It0,@Chk/It1");
        foreach (string n in new[] { "Input", "Name", "Point" })
        {
            Run("new " + n + " Chk", "add Chk/" + n + " Text");
        }
        GameObject.Find("Chk/It1").SetActive(false);
        Run("add Chk TestItemChk _input=@Chk/Input _getItem=@Chk/GetItem _item=@Chk/Item _item3d=@Chk/It0 _nameText=@Chk/Name _pointText=@Chk/Point",
            "click Chk Btn_Next");
        // One Btn_Next moves GetItem to x −198 and Item to x −2.55, shows input 1, and shows item
        // 1's name and its 5 mm point text.
        Assert.Equal(-198f, GameObject.Find("Chk/GetItem").transform.localPosition.x);
        Assert.Equal(-2.55f, GameObject.Find("Chk/Item").transform.localPosition.x);
        Assert.Equal("1", TextAt("Chk/Input"));
        Assert.Equal(Item_Date.Item_Name[1], TextAt("Chk/Name"));
        Assert.Equal("<size=22>5mm</size>", TextAt("Chk/Point"));
        Assert.True(Shown("Chk/It1"));

        // logging is off: testDebug goes; on: it stays and the scale list is logged
        Run("new T1", "add T1 testDebug", "frames 1");
        Assert.False(Shown("T1"));
        // From here on, logging is enabled for the rest of the test.
        Debug.logger.logEnabled = true;
        Run("new K");
        for (int i = 1; i <= 24; i++)
        {
            Run("new Lv" + i + " K");
        }
        // Only Lv2 is scaled, so its 2 stands out in the log.
        GameObject.Find("K/Lv2").transform.localScale = Vector3.one * 2;
        string o = Run("add K Test_KatamariScale", "new T2", "add T2 testDebug", "frames 1");
        // Each of the 24 Lv children's x scale is printed with an f and a comma: Lv1 gives 1f, Lv2
        // gives 2f, and the other 22 give 1f.
        Assert.Equal("[log] 1f,2f," + string.Concat(Enumerable.Repeat("1f,", 22)) + "\n", o);
        Assert.True(Shown("T2"));

        Run("new Camera");
        GameObject.Find("Camera").transform.position = new Vector3(1, 2, 3);
        Run("new T8", "add T8 test8", "frames 1");
        // test8's spawned object appears as Camera's child 8sikao(Clone), at the camera's
        // position.
        Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Camera/8sikao(Clone)").transform.position);
    }
}
