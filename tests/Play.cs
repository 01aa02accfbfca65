/*
 * Drives the host for the tests. Start points the host at a temp save file named by process id,
 * deleting the file first unless the same save is reused. Do sends commands one by one and fails
 * on any exception or refused command. SaveFile and Flags expose the saved text and the current
 * flag array, and the file is deleted when the process exits.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// ホストと Unity の代役は静的な状態を持つので、テストは一つずつ走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// テストの遊び方: ホストを新しい保存ファイルで起動し、プレイヤーと同じコマンドを打つ
static class Play
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "escape-test-" + Environment.ProcessId + ".txt");

    static Play() => AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(prefs);

    public static string Start(string lang = "en_US.UTF-8", bool sameSave = false)
    {
        // LANG sets the system language the game reads, e.g. ja_JP.UTF-8 gives the Japanese texts.
        Environment.SetEnvironmentVariable("LANG", lang);
        if (!sameSave) File.Delete(prefs);
        return Host.Start(prefs);
    }

    // 新しいゲームを始め、初回のチュートリアルを閉じる
    public static string NewGame(string lang = "en_US.UTF-8")
    {
        Start(lang);
        return Do("load gameScene", "press TutClose");
    }

    // コマンドを順に打ち、最後の画面を返す（スクリプトの例外やできないコマンドは失敗）
    public static string Do(params string[] commands)
    {
        string screen = "";
        foreach (var command in commands)
        {
            screen = Host.Command(command);
            Assert.DoesNotContain("Exception", screen);
            Assert.DoesNotContain("can't do", screen);
        }
        return screen;
    }

    public static string[] Times(int count, string command) => Enumerable.Repeat(command, count).ToArray();

    public static string SaveFile => File.ReadAllText(prefs);

    public static int[] Flags => FlagController.Instance.flagNo;
}
