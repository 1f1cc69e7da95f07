/*
 * Tests each of the three review buttons from the same start: ReviewCnt one short of ReviewMax, so
 * the prompt opens on load. Ok opens ReviewAndroid and, like Sibaraku, sets the count to
 * -ReviewMax, while No sets it to 0.
 */
using Xunit;

public class J10_Review : Play
{
    const string R = "click Manager/ReviewMangaer ";

    void Asked()
    {
        DateManager.ReviewCnt = DateManager.ReviewMax - 1;
        Run("load Stg_Serect");
        Assert.True(Shown("Canvas/Review"));
    }

    [Fact]
    public void J10_ReviewOkOpensTheStoreNoAndLaterRestartTheCount()
    {
        Asked();
        Assert.Contains("[url] " + DateManager.ReviewAndroid, Run(R + "Btn_Ok"));
        Assert.False(Shown("Canvas/Review"));
        Assert.Equal(-DateManager.ReviewMax, DateManager.ReviewCnt);
        Asked();
        Run(R + "Btn_No");
        Assert.False(Shown("Canvas/Review"));
        Assert.Equal(0, DateManager.ReviewCnt);
        Asked();
        Run(R + "Btn_Sibaraku");
        Assert.False(Shown("Canvas/Review"));
        Assert.Equal(-DateManager.ReviewMax, DateManager.ReviewCnt);
    }
}
