/*
 * Checks that a tweet plays SE1 and takes a screenshot at once, but shares the title, common text
 * and screenshot path only between 0.9 and 1.1 seconds later.
 */
using Xunit;

public class J26_Share : Play
{
    [Fact]
    public void J26_TweetTakesAScreenshotThenSharesTextAndPictureASecondLater()
    {
        DateManager.TweetTitle1 = "Title1";
        string shot = Folder + "/screenShot.png";
        string o = Run("new Share", "add Share TweetSet", "click Share BtnTweet", "wait 0.9");
        Assert.Contains("[sound] SE1\n[screenshot] " + shot, o);
        Assert.DoesNotContain("[share]", o);
        Assert.Equal("[share] Title1 | " + DateManager.TweetCommon + " | " + shot + "\n", Run("wait 0.2"));
    }
}
