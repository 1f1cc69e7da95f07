/*
 * Steps through the king's opening lines in Game on stage 1. Each Btn_Put press either finishes
 * the line being typed or moves to the next line, and the bubble is resized to fit. The time
 * display and then the goal appear along with their lines, and the last press starts play. Skip
 * instead shows both at once and starts play immediately.
 */
using UnityEngine;
using Xunit;

public class J13_Intro : Play
{
    const string H = "Canvas/Start/Ousama/Hukidashi";

    static Vector2 Bubble() => ((RectTransform)GameObject.Find(H + "/Waku").transform).sizeDelta;

    [Fact]
    public void J13_KingsLinesTypeOutTheLastTapOrSkipStartsTheGame()
    {
        DateManager.Stg_Serect = 1;
        Run("load Game", "wait 1.2");
        string line = TextAt(H + "/Text");
        // After 1.2 s the first line is only partly typed, between 1 and 17 characters, and the
        // next press completes it.
        Assert.True(line.Length > 0 && line.Length < 18, line);
        Assert.Equal(new Vector2(240, 68), Bubble());
        Run("click " + H + " Btn_Put");
        Assert.Equal("今日ハ「月」ヲ作ッテモラオウト思ウ。", TextAt(H + "/Text"));
        Assert.False(Shown("Canvas/Time"));

        Run("click " + H + " Btn_Put", "wait 1");
        Assert.Equal("コノクライノ時間デ", TextAt(H + "/Text"));
        Assert.Equal(new Vector2(200, 44), Bubble());
        Assert.Equal("1:0", TextAt("Canvas/Time/Hun") + ":" + TextAt("Canvas/Time/Min"));
        Assert.False(Shown("Canvas/Mokuhyo"));

        Run("click " + H + " Btn_Put", "wait 1");
        Assert.Equal("10cm", TextAt("Canvas/Mokuhyo/Text"));
        Assert.Equal(new Vector2(240, 68), Bubble());
        Run("click " + H + " Btn_Put", "wait 1");
        Assert.Equal("王子ヨ、素敵ナ塊ヲマッテルゾ", TextAt(H + "/Text"));
        Assert.False(GameMangaer.All_move);
        Run("click " + H + " Btn_Put");
        Assert.True(GameMangaer.All_move);
        Assert.False(Shown("Canvas/Start/Btn_Skip"));

        // skip: time and goal shown and the game on at once
        Run("load Game", "click Canvas/Start Btn_Skip");
        Assert.True(GameMangaer.All_move);
        Assert.Equal("10cm", TextAt("Canvas/Mokuhyo/Text"));
        Assert.True(Shown("Canvas/Time/Hun"));
        Run("wait 3.1");
        Assert.False(Shown("Canvas/Start"));
    }
}
