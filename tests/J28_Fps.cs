/*
 * Checks that the Fps component leaves its text empty for 0.3 seconds, then shows the rate
 * followed by FPS, 60 here.
 */
using Xunit;

public class J28_Fps : Play
{
    [Fact]
    public void J28_FpsShowsTheFrameRateEveryHalfSecond()
    {
        Run("new Fps", "add Fps Text", "add Fps Fps _fpsText=@Fps", "wait 0.3");
        Assert.Equal("", TextAt("Fps"));
        Run("wait 0.8");
        string t = TextAt("Fps");
        Assert.EndsWith("FPS", t);
        Assert.Equal(60f, float.Parse(t.Replace("FPS", ""), System.Globalization.CultureInfo.InvariantCulture), 0);
    }
}
