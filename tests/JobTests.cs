/*
 * Tests each job through the host. Each test starts the game, types the commands a player would,
 * and checks the screen text, saved flags and components found by name. The jobs covered are
 * start-up, the opening, the first-boot tutorial, moving and tapping, the item boxes and item
 * dialog, comments and talks chosen by flags, hints, the menu, the two sound controllers, the
 * clear dialog, button animations and resuming a save.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// ../shared/JOBS.md の仕事ごとに一つ、ホストのシーンとコマンドで遊ぶテスト
public class JobTests
{
    [Fact]
    public void StartUpAsksForABannerAndLeavesSoundAndAdsAlive()
    {
        // The host reports the banner request in the screen text.
        var screen = Start();
        Assert.StartsWith("== title ==", screen);
        Assert.Contains("ad banner requested (no ads here)", screen);
        // Admob and Sound must still be found after another scene loads.
        Do("load op");
        Assert.NotNull(GameObject.Find("Admob"));
        Assert.NotNull(GameObject.Find("Sound"));
    }

    [Fact]
    public void TheOpeningShowsLineAfterLineThenStartsTheGame()
    {
        Start();
        // TitleStart leads to the opening, and each OpScreen press shows the next line, the first
        // spoken by God.
        var screen = Do("press TitleStart", "press OpScreen");
        Assert.Contains("nameTagText \"God\"", screen);
        Assert.Contains("comText \"Well...\"", screen);
        // Seventeen more presses reach the last line, three more stay in the opening, and the 22nd
        // press in all loads place 0 of the game scene.
        Assert.Contains("comText \"I am always watching over you.\"", Do(Times(17, "press OpScreen")));
        Assert.StartsWith("== op ==", Do(Times(3, "press OpScreen")));
        Assert.StartsWith("== gameScene: place 0 ==", Do("press OpScreen"));
    }

    [Fact]
    public void TheFirstBootOpensTheTutorialAndALaterOneDoesNot()
    {
        Start();
        // A fresh save opens the tutorial and not the hint dialog, sets the camera size to 480 and
        // sets flags 65 and 72 to 2 and 4.
        var screen = Do("load gameScene");
        Assert.Contains("TutDlg", screen);
        Assert.DoesNotContain("HintDlg", screen);
        Assert.Equal(480, Camera.main.orthographicSize);
        Assert.Equal(2, Flags[65]);
        Assert.Equal(4, Flags[72]);
        // A second start on the same save skips the tutorial, and flag 72 keeps its value.
        Start(sameSave: true);
        screen = Do("load gameScene");
        Assert.DoesNotContain("TutDlg", screen);
        Assert.Equal(4, Flags[72]);
    }

    [Fact]
    public void MoveButtonsAndTapsMoveBetweenPlacesAndThePlaceIsSaved()
    {
        var screen = NewGame();
        // In place 0 the move buttons point left to 3 and right to 1, and in place 1 they point
        // left to 0 and right to 2.
        Assert.Contains("move left->3 right->1", screen);
        screen = Do("press MoveBtnRight");
        Assert.Contains("place 1 ==", screen);
        Assert.Contains("move left->0 right->2", screen);
        // After tap 0 only a center button back to place 1 is offered. Pressing it returns there,
        // and the place is saved in PlayerPrefs as currentPlace.
        Assert.Contains("move center->1", Do("tap 0"));
        Assert.Contains("place 1 ==", Do("press MoveBtnCenter"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentPlace"));
    }

    [Fact]
    public void ATapRunsTheGimmickOnlyWhenPressedAndReleasedOnTheSameArea()
    {
        NewGame();
        Do("call CommentArea openComArea 3");
        // The drag presses on area 2 and releases on area 3. It closes the open comment area but
        // doesn't run area 2's gimmick, which a plain tap 2 shows moves to place 4.
        var screen = Host.Drag(2, 3);
        Assert.Contains("place 0 ==", screen);
        Assert.DoesNotContain("CommentArea", screen);
        Do("call TalkDlg openTalkArea 7");
        // A tap on no area closes the talk dialog without moving.
        screen = Do("tap");
        Assert.Contains("place 0 ==", screen);
        Assert.DoesNotContain("TalkDlg", screen);
        Assert.Contains("place 4 ==", Do("tap 2"));
    }

    [Fact]
    public void AnItemGoesToTheFirstFreeBoxAndIsSelectedShownAndToggled()
    {
        NewGame();
        // The medal goes into box 0, selected, with its name in the item dialog and the pon sound.
        var screen = Do("tap 2", "tap 1", "tap 0");
        Assert.Contains("items medal* | - |", screen);
        Assert.Contains("itemText \"medal\"", screen);
        Assert.Contains("sound: pon", screen);
        Do("press ItemDlgClose", "press MoveBtnCenter", "press MoveBtnCenter", "press MoveBtnRight", "tap 6", "tap 1", "tap 0");
        // The cone goes into box 1, the first free one. Pressing an unselected box only selects it
        // and opens no dialog.
        screen = Do("press ItemDlgClose", "press ItemBox1");
        Assert.Contains("items medal | cone* |", screen);
        Assert.DoesNotContain("ItemDialog", screen);
        // Pressing the selected box opens its forDlg picture. Pressing the picture toggles to the
        // forDlgEx picture and back, and closing the dialog leaves the box unselected.
        Assert.Contains("ItemDlgImage (button) <items/forDlg/item4>", Do("press ItemBox1"));
        Assert.Contains("ItemDlgImage (button) <items/forDlgEx/item4>", Do("press ItemDlgImage"));
        Assert.Contains("ItemDlgImage (button) <items/forDlg/item4>", Do("press ItemDlgImage"));
        Assert.Contains("items medal | cone | -", Do("press ItemDlgClose"));
    }

    [Fact]
    public void AStickAndABrandCombineInTheItemDialog()
    {
        NewGame();
        // Items 8 and 19 fill boxes 0 and 1. With box 0's dialog open, selecting box 1 and
        // pressing the picture leaves a single item in box 0, frees box 1 and shows the item17
        // picture.
        Do("call ItemBoxes itemGet 8", "press ItemDlgClose", "call ItemBoxes itemGet 19", "press ItemDlgClose");
        var screen = Do("press ItemBox0", "press ItemBox0", "press ItemBox1", "press ItemDlgImage");
        Assert.Contains("items wood stick1* | - | -", screen);
        Assert.Contains("ItemDlgImage (button) <items/forDlg/item17>", screen);
    }

    [Fact]
    public void TheMedalComesApartInItsSecondPicture()
    {
        NewGame();
        Do("tap 2", "tap 1", "tap 0", "press ItemDlgClose", "press ItemBox0", "press ItemBox0");
        // Pressing the medal's second picture splits it into medal1 and medal2 and closes the
        // dialog.
        Assert.Contains("<items/forDlgEx/item1>", Do("press ItemDlgImage"));
        var screen = Do("press ItemDlgImage");
        Assert.Contains("items medal1 | medal2 | -", screen);
        Assert.DoesNotContain("ItemDialog", screen);
    }

    [Fact]
    public void CommentFourteenFollowsTheFlags()
    {
        NewGame();
        // Comment 3 shows a line, while comment 14 shows nothing by default. It shows the growing
        // line once flag 26 is 3, and the shining line once flag 27 is 1 as well.
        Assert.Contains("comText \"A bowl mark.\"", Do("call CommentArea openComArea 3"));
        Assert.DoesNotContain("CommentArea", Do("call CommentArea openComArea 14"));
        Do("call FlagController saveFlag 26 3");
        Assert.Contains("comText \"Something has been growing.\"", Do("call CommentArea openComArea 14"));
        Do("call FlagController saveFlag 27 1");
        Assert.Contains("comText \"It is shining...\"", Do("call CommentArea openComArea 14"));
    }

    [Fact]
    public void AFirstTalkSavesItsFlagSoTheNextSaysSomethingElse()
    {
        NewGame();
        // The first talk with area 0 uses the lower name tag and text, and saves 1 at index 99 of
        // the comma-separated placeFlag string, so the next talk says another line.
        var screen = Do("call TalkDlg openTalkArea 0");
        Assert.Contains("textNameTagDown \"crane\"", screen);
        Assert.Contains("textTalkDown \"So...you are heir.\"", screen);
        Assert.Equal("1", PlayerPrefs.GetString("placeFlag").Split(',')[99]);
        Assert.Contains("textTalkDown \"Can you shoot an arrow to the target?\"", Do("call TalkDlg openTalkArea 0"));
        // Talk 1 uses the upper tag and text and leaves the lower talk area hidden.
        screen = Do("call TalkDlg openTalkArea 1");
        Assert.Contains("textNameTagUp \"frog\"", screen);
        Assert.DoesNotContain("talkDown", screen);
        // 二匹のサルは一言目から順に話し、三言目の次は一言目に戻る
        Assert.Contains("textTalkUp \"Out of hot water...\"", Do("call TalkDlg openTalkArea 8"));
        Assert.Contains("textTalkUp \"This is like a piece of heaven!\"", Do("call TalkDlg openTalkArea 9"));
        Assert.Contains("textTalkUp \"Feel Great!\"", Do(Times(2, "call TalkDlg openTalkArea 9")));
        Assert.Contains("textTalkUp \"This is like a piece of heaven!\"", Do("call TalkDlg openTalkArea 9"));
    }

    [Fact]
    public void TheHintButtonOpensPageOneAndAHintShowsItsPictures()
    {
        NewGame();
        // Page one shows the English prompt and the hint buttons, and both move buttons are
        // switched off.
        var screen = Do("press HintBtn");
        Assert.Contains("hintCom \"Choose a place to get a hint.\"", screen);
        Assert.Contains("Hint7 (button)", screen);
        Assert.Contains("move left->3 (off) right->1 (off)", screen);
        // Hint 2 loads its main picture and its sub pictures, named by the hint number.
        screen = Do("press Hint2");
        Assert.Contains("mainImg <dialogImg/hintImg/hint2>", screen);
        Assert.Contains("sub3Img0 <dialogImg/hintSubImg/hint2_s0>", screen);
        screen = Do("press HintClose");
        Assert.DoesNotContain("HintDlg", screen);
        Assert.Contains("move left->3 right->1", screen);
        // updateHintStatus 3 stores 1 in flag 73.
        Do("call HintDlg updateHintStatus 3");
        Assert.Equal(1, Flags[73]);
    }

    [Fact]
    public void TheTutorialPagesThroughThreePicturesAndCloses()
    {
        Start();
        var screen = Do("load gameScene");
        // The tutorial starts on picture 0 with no back button. Two next presses reach picture 2,
        // where next is hidden, and one back press restores both buttons.
        Assert.Contains("tutImg <dialogImg/tutDlg/tutImg0_en>", screen);
        Assert.DoesNotContain("TutPre", screen);
        screen = Do("press TutNext", "press TutNext");
        Assert.Contains("tutImg2_en", screen);
        Assert.DoesNotContain("TutNext", screen);
        screen = Do("press TutPre");
        Assert.Contains("tutImg1_en", screen);
        Assert.Contains("TutPre (button)", screen);
        Assert.Contains("TutNext (button)", screen);
        screen = Do("press TutClose");
        Assert.DoesNotContain("TutDlg", screen);
        Assert.Contains("move left->3 right->1", screen);
    }

    [Fact]
    public void TheGameMenuOpensTheTutorialGoesBackAndLeavesForTheTitle()
    {
        NewGame();
        // The menu switches off the move buttons, just as the hint dialog does.
        var screen = Do("press MenuBtn");
        Assert.Contains("GmHome (button)", screen);
        Assert.Contains("move left->3 (off) right->1 (off)", screen);
        Assert.Contains("TutDlg", Do("press GmTut"));
        Assert.DoesNotContain("GameMenu", Do("press TutClose", "press GmBack"));
        // Going home from the menu loads the title and stops every AudioSource on Sound, including
        // the bgm started just before.
        Do("call Sound PlayBGM bgm", "press MenuBtn");
        Assert.StartsWith("== title ==", Do("press GmHome"));
        Assert.DoesNotContain(GameObject.Find("Sound").GetComponents<AudioSource>(), s => s.isPlaying);
    }

    [Fact]
    public void SoundControllerPlaysBgmAndSeAndAppliesTheVolume()
    {
        Start();
        var sound = GameObject.Find("Sound");
        // The first AudioSource on Sound carries the BGM. PauseBGM only stops it playing, while
        // StopBGM also clears its clip.
        var bgm = sound.GetComponents<AudioSource>()[0];
        Assert.Contains("sound: bgm", Do("call Sound PlayBGM bgm"));
        Assert.True(bgm.isPlaying);
        Do("call Sound PauseBGM");
        Assert.False(bgm.isPlaying);
        Do("call Sound StopBGM");
        Assert.Null(bgm.clip);
        // Two SEs play at once on separate sources, and both have finished after one second.
        Do("call Sound PlaySE pon", "call Sound PlaySE key-in1");
        Assert.Equal(2, sound.GetComponents<AudioSource>().Count(s => s.isPlaying));
        Do("wait 1");
        Assert.DoesNotContain(sound.GetComponents<AudioSource>(), s => s.isPlaying);
        // The new volume settings take effect after wait 0 runs a frame. Then every source is
        // muted and the second source has the SE volume of 0.5.
        sound.GetComponent<SoundController>().volume.Mute = true;
        sound.GetComponent<SoundController>().volume.SE = 0.5f;
        Do("wait 0");
        Assert.All(sound.GetComponents<AudioSource>(), s => Assert.True(s.mute));
        Assert.Equal(0.5f, sound.GetComponents<AudioSource>()[1].volume);
    }

    [Fact]
    public void SEControllerFadesOutAndInLoopsAndEnds()
    {
        NewGame();
        var se = GameObject.Find("SE").GetComponent<AudioSource>();
        // フェードインの途中からでもフェードアウトは 1 から 0 へ下がる
        Assert.Contains("sound: dooropen", Do("call SE FadeInSE pon 1", "wait 0.5", "call SE FadeOutSE dooropen 1"));
        Do("wait 0.5");
        Assert.InRange(se.volume, 0.3f, 0.7f);
        Do("wait 0.6");
        Assert.Null(se.clip);
        // フェードアウトの途中のフェードインは止められず、終わればループに替わる
        Do("call SE FadeOutSE dooropen 1", "wait 0.5", "call SE FadeInSE pon 1", "wait 1");
        // Once the fade-in finishes, pon plays at volume 1.
        Assert.Equal(1f, se.volume);
        Assert.Equal("pon", se.clip?.name);
        // LoopSE plays key-in1 looped at volume 0.5.
        Do("call SE LoopSE key-in1 0.5");
        Assert.True(se.loop && se.isPlaying);
        // SEend はフェードも止める。フェードアウトの途中で始めたループは鳴り続ける
        Do("call SE SEend", "call SE FadeOutSE dooropen 1", "wait 0.5", "call SE SEend", "wait 0.6");
        Assert.InRange(se.volume, 0.3f, 0.7f);
        Do("call SE FadeOutSE dooropen 1", "wait 0.5", "call SE LoopSE key-in1 0.5", "wait 0.6");
        Assert.True(se.loop && se.isPlaying);
        Assert.Equal(0.5f, se.volume);
        Do("call SE SEend");
        Assert.False(se.isPlaying);
    }

    [Fact]
    public void ClosingTheClearDialogErasesTheSaveAndGoesToTheTitle()
    {
        NewGame();
        // ClearScreen shows the clearText picture, and ClearClose empties the save file and
        // returns to the title.
        Do("load gameClear");
        var screen = Do("press ClearScreen");
        Assert.Contains("clearText <clearText>", screen);
        Assert.StartsWith("== title ==", Do("press ClearClose"));
        Assert.Equal("", SaveFile);
    }

    [Fact]
    public void ButtonAnimationsGoBackToTheirDefault()
    {
        NewGame();
        // stopBtnAnim puts MoveBtnLeft's Animator back in btnDef, and setDef clears the animStart
        // bool set just before.
        Do("call MoveBtnLeft stopBtnAnim");
        Assert.Equal("btnDef", GameObject.Find("MoveBtnLeft").GetComponent<Animator>().currentState);
        Do("call Animator SetBool animStart True", "call Animator setDef");
        Assert.False(GameObject.Find("Animator").GetComponent<Animator>().GetBool("animStart"));
    }

    [Fact]
    public void StartingAgainContinuesWithThePlaceFlagsDialsAndItems()
    {
        NewGame();
        // The path takes the medal, setting flag 6 to 1, and turns two dials in place 42 before
        // quitting. Resuming restores place 42, both dial pictures and the unselected medal in box
        // 0.
        Do("tap 2", "tap 1", "tap 0", "press ItemDlgClose", "press MoveBtnCenter", "tap 4", "tap 0", "tap 0", "tap 3");
        Start(sameSave: true);
        var screen = Do("load gameScene");
        Assert.Contains("place 42 ==", screen);
        Assert.Contains("diff0 roomBG/place42/place42diff2", screen);
        Assert.Contains("diff1 roomBG/place42/place42diff25", screen);
        Assert.Contains("items medal | -", screen);
        Assert.Equal(1, Flags[6]);
    }
}
