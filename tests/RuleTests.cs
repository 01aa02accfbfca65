/*
 * Checks rules the jobs depend on. Taps and move buttons are blocked while the first-boot tutorial
 * is open, full item boxes refuse the medal and keep it whole, and texts follow the language in
 * LANG.
 */
using Xunit;
using static Play;

// 仕事が頼る決まりと、その枝分かれ
public class RuleTests
{
    [Fact]
    public void WhileADialogIsOpenTapsDoNothingAndMoveButtonsCannotBePressed()
    {
        Start();
        // The tutorial is still open, so tap 2, which would move to place 4, stays in place 0.
        var screen = Do("load gameScene", "tap 2");
        Assert.Contains("place 0 ==", screen);
        screen = Do("press MoveBtnRight");
        Assert.Contains("MoveBtnRight can't be pressed", screen);
        Assert.Contains("place 0 ==", screen);
    }

    [Fact]
    public void WithEveryBoxFullNothingIsTakenAndTheMedalStaysWhole()
    {
        NewGame();
        // Seven items fill every box, so tapping the medal leaves its area, opens no dialog and
        // keeps flag 6 at 0.
        foreach (var item in new[] { 1, 0, 2, 3, 4, 5, 6 }) Do("call ItemBoxes itemGet " + item, "press ItemDlgClose");
        var screen = Do("tap 2", "tap 1", "tap 0");
        Assert.Contains("taps 0\n", screen);
        Assert.DoesNotContain("ItemDialog", screen);
        Assert.Equal(0, Flags[6]);
        // The medal can't split without a free box, so it stays whole and the dialog stays open.
        screen = Do("press ItemBox0", "press ItemBox0", "press ItemDlgImage", "press ItemDlgImage");
        Assert.Contains("items medal* | waste paper |", screen);
        Assert.Contains("ItemDialog", screen);
    }

    [Fact]
    public void TextsFollowTheSystemLanguage()
    {
        Start("ja_JP.UTF-8");
        var screen = Do("load op", "press OpScreen");
        Assert.Contains("nameTagText \"かみさま\"", screen);
        Assert.Contains("comText \"さて、\"", screen);
        Assert.Contains("tutImg0_ja", Do("load gameScene"));
        Assert.Contains("comText \"鉢の印\"", Do("press TutClose", "call CommentArea openComArea 3"));
        screen = Do("call TalkDlg openTalkArea 0");
        Assert.Contains("textNameTagDown \"つる\"", screen);
        Assert.Contains("textTalkDown \"そなたが世継か\"", screen);
        Assert.Contains("itemText \"メダル\"", Do("tap 2", "tap 1", "tap 0"));
    }
}
