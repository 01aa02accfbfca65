/*
 * Plays through the escape route with host commands. Each test starts a new game and asserts on
 * the returned screen text, the item boxes and the saved flags. The tests check that place 9 gives
 * item 8 only once and leads on to place 41, and that both medal halves are used up in place 17.
 * They also solve every lock from place 42 to the door, with a quit and resume in between, and
 * check that a place keeps its state when it is left or the game is resumed.
 */
using Xunit;
using static Play;

// 脱出の道筋: 場所のギミック（錠、アイテムの使用、時間差の移動）を順に解いて出口まで
public class EscapeTests
{
    [Fact]
    public void Place9GivesItem8OnceAndLeadsToPlace41()
    {
        NewGame();
        // Saving place 42's flag as 1 lets this test reach place 9 without dialling the lock that
        // the third test solves.
        Do("call FlagController saveFlag 42 1", "tap 2");
        Assert.Contains("place 9 ==", Do("tap 4"));
        // Tap 0 runs gimmick1: the opened background appears, and because the flag is still 0,
        // areas 1 and 2 are shown.
        var screen = Do("tap 0");
        Assert.Contains("background roomBG/place9/place9a", screen);
        Assert.Contains("taps 1 2", screen);
        // Tap 2 gives item 8, shown as wood stick1, selected (marked *) in box 0.
        Assert.Contains("items wood stick1* | -", Do("tap 2"));
        // After leaving and coming back, the flag is 1, so tap 0 reveals area 1 only and the item
        // can't be taken again.
        Assert.Contains("taps 1\n", Do("press ItemDlgClose", "press MoveBtnCenter", "tap 4", "tap 0"));
        Assert.Contains("place 41 ==", Do("tap 1"));
    }

    [Fact]
    public void TheMedalHalvesGoIntoPlace18()
    {
        NewGame();
        // The medal is taken, selected and opened, and pressing its picture twice splits it into
        // medal1 in box 0 and medal2 in box 1.
        Do("tap 2", "tap 1", "tap 0", "press ItemDlgClose", "press ItemBox0", "press ItemBox0", "press ItemDlgImage", "press ItemDlgImage");
        Do("press MoveBtnCenter", "press MoveBtnCenter", "press MoveBtnRight", "tap 3");
        var screen = Do("tap 0");
        Assert.Contains("place 17 ==", screen);
        Assert.Contains("sound: shoulder-touch1", screen);
        Assert.Contains("taps 0 1\n", Do("tap 0"));
        // Medal2 from box 1 goes onto area 0 and medal1 from box 0 onto area 1. After that no area
        // is left, both boxes are empty and place 18's flag reads 3.
        Assert.Contains("taps 1\n", Do("press ItemBox1", "tap 0"));
        screen = Do("press ItemBox0", "tap 1");
        Assert.Contains("taps \n", screen);
        Assert.Contains("items - | - |", screen);
        Assert.Equal(3, Flags[18]);
    }

    [Fact]
    public void EveryLockSolvedLeadsOutOfTheDoorToGameClear()
    {
        NewGame();
        // 場所42 の錠（18,0,13,7）で場所9 へ、木の棒1 を取って場所41 へ
        Do("tap 2", "tap 4");
        // The number of presses on each dial sets the combination named above, the last tap
        // submits it, and wait 1 lets the delayed move finish.
        Do(Times(8, "tap 1"));
        Do(Times(13, "tap 4"));
        Do(Times(7, "tap 6"));
        Assert.Contains("place 9 ==", Do("tap 8", "wait 1"));
        Assert.Contains("place 41 ==", Do("tap 0", "tap 2", "press ItemDlgClose", "tap 1"));
        // 場所41 の錠（24,19,21,11,10）でメモと小さな鍵。違う番号では取る場所は出ない
        Assert.Contains("taps 0 1 2 3 4 5 6 7 8 9 10\n", Do("tap 10"));
        Do(Times(2, "tap 1"));
        Do(Times(7, "tap 3"));
        Do(Times(5, "tap 5"));
        Do(Times(11, "tap 6"));
        Do(Times(10, "tap 8"));
        // Tap 11 is pressed twice, giving the memo and then the small key, with the item dialog
        // closed each time.
        Do("tap 10", "wait 1", "tap 11", "press ItemDlgClose");
        Assert.Contains("items wood stick1 | memo | small key |", Do("tap 11", "press ItemDlgClose"));
        // 場所34 で小さな鍵を使うと場所39 へ。その錠（3,16,22,15,19,20）で出口の鍵
        Do("press MoveBtnCenter", "press MoveBtnCenter", "press MoveBtnCenter", "press MoveBtnLeft", "tap 2", "press ItemBox2", "tap 0");
        Assert.Contains("place 39 ==", Do("wait 1"));
        Do(Times(3, "tap 0"));
        Do(Times(10, "tap 3"));
        Do(Times(4, "tap 5"));
        Do(Times(11, "tap 7"));
        Do(Times(7, "tap 9"));
        Do(Times(6, "tap 11"));
        Do("tap 12", "wait 1");
        // 鍵を取る前にやめて続けても、解いた錠は像のまま
        Start(sameSave: true);
        Assert.Contains("taps 13\n", Do("load gameScene"));
        Assert.Contains("items wood stick1 | memo | exit key* |", Do("tap 13"));
        // 場所38 で出口の鍵を使い、場所46 の錠（20,0,7,18）で扉が開いて場所0 へ
        Do("press ItemDlgClose", "press MoveBtnCenter", "press MoveBtnRight", "tap 0", "press ItemBox2", "tap 0", "tap 1");
        Do(Times(6, "tap 1"));
        Do(Times(7, "tap 4"));
        Do(Times(8, "tap 7"));
        var screen = Do("wait 1");
        Assert.Contains("place 0 ==", screen);
        Assert.Contains("sound: dooropen", screen);
        // Two taps on area 0 of place 0 reach the clear scene, and clearing leaves the save file
        // empty.
        Assert.StartsWith("== gameClear ==", Do("tap 0", "tap 0"));
        Assert.Equal("", SaveFile);
    }

    [Fact]
    public void PlacesKeepTheirStateWhenLeftOrResumed()
    {
        // 場所15 を開けたままやめても、続けると開いたまま閉じられる
        NewGame();
        // Place 15 is opened and the game is quit with it still open.
        Do("tap 5", "tap 0", "tap 0");
        Start(sameSave: true);
        var screen = Do("load gameScene");
        Assert.Contains("background roomBG/place15/place15a", screen);
        Assert.Contains("taps 0\n", Do("tap 1"));
        // 場所36 で出て戻っても、先に押した 0 は入力のまま
        Do("press MoveBtnCenter", "press MoveBtnLeft", "tap 4", "tap 0", "tap 0", "press MoveBtnCenter", "tap 0");
        // The earlier presses of area 0 are still in the input, so the first sequence leaves flag
        // 36 at 0 and repeating it sets the flag to 1.
        Do("tap 1", "tap 2", "tap 3", "tap 1", "tap 3", "tap 2", "tap 4", "wait 1");
        Assert.Equal(0, Flags[36]);
        Do("tap 1", "tap 2", "tap 3", "tap 1", "tap 3", "tap 2", "tap 4", "wait 1");
        Assert.Equal(1, Flags[36]);
        // 場所26 のレバーの絵は場所29 の進み具合によらない
        Do("call FlagController saveFlag 29 1", "press MoveBtnCenter", "press MoveBtnLeft");
        Assert.Contains("diff2 roomBG/place26/place26diff4", Do("tap 5"));
    }
}
