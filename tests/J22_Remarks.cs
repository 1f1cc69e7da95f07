/*
 * Queues two of the king's remarks in Game with Serifu_Set 0 and 1. The first shows, the second
 * follows about a second later, and after another 1.2 s the speaker is hidden again.
 */
using Xunit;

public class J22_Remarks : Play
{
    const string T = "Canvas/Tukomi/Ousama/Hukidashi/Text";

    [Fact]
    public void J22_QueuedRemarksShowOneAfterAnother()
    {
        DateManager.Stg_Serect = 1;
        Run("load Game", "click Canvas/Start Btn_Skip");
        Assert.False(Shown("Canvas/Tukomi/Ousama"));
        Run("click Canvas/Tukomi Serifu_Set 0", "click Canvas/Tukomi Serifu_Set 1", "wait 0.5");
        Assert.Equal("こんにちわ", TextAt(T));
        Run("wait 1");
        Assert.Equal("バ", TextAt(T));
        Run("wait 1.2");
        Assert.False(Shown("Canvas/Tukomi/Ousama"));
    }
}
