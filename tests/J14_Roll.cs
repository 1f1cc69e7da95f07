/*
 * Steers the rolling katamari in Game with the Btn_Down and Btn_Up events on Katamari/Ball. The
 * test checks the arrow sprites, the katamari's position, and that the main camera stays at the
 * same fixed offset from it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J14_Roll : Play
{
    static Vector3 At(string path) => GameObject.Find(path).transform.position;

    static string Sprite(string path) => GameObject.Find(path).GetComponent<Image>().sprite.name;

    [Fact]
    public void J14_ButtonsSteerTheRollingKatamariAndTheCameraFollows()
    {
        DateManager.Stg_Serect = 1;
        // a steering button before the game has started skips the king's lines
        Run("load Game", "click Katamari/Ball Btn_Down 1");
        Assert.True(GameMangaer.All_move);
        Assert.Equal("yajirushi_on", Sprite("Canvas/Btn_R"));
        Assert.Equal("yajirushi", Sprite("Canvas/Btn_L"));
        Run("wait 0.5");
        Vector3 k = At("Katamari");
        // Half a second of steering with Btn_Down 1 takes x past 0.5 and z past 41, so the
        // katamari moves sideways while still rolling on.
        Assert.True(k.x > 0.5f && k.z > 41, k.ToString());
        Assert.Equal(k + new Vector3(0, 8 - 2.94f, -10), At("Main Camera"));

        Run("click Katamari/Ball Btn_Up 1", "wait 0.5");
        Assert.Equal("yajirushi", Sprite("Canvas/Btn_R"));
        Vector3 k2 = At("Katamari");
        Assert.True(k2.z > k.z, k2.ToString());

        // Btn_Down 0 lights the left arrow, and after a second x falls below its earlier value
        // while z keeps growing.
        Run("click Katamari/Ball Btn_Down 0", "wait 1");
        Assert.Equal("yajirushi_on", Sprite("Canvas/Btn_L"));
        Vector3 k3 = At("Katamari");
        Assert.True(k3.x < k2.x && k3.z > k2.z, k3.ToString());
        Assert.Equal(k3 + new Vector3(0, 8 - 2.94f, -10), At("Main Camera"));
    }
}
