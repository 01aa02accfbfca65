// The host: a console program that does the Unity player's part for this game and no more. It starts
// at the init scene, runs the frames through the engine stand-in (stubs/), reads one command a line
// (tap, press, call, wait, load, quit), and prints the screen after each. See README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Name of the scene that Load built last; Settle uses it to pick the game-screen layout when
    /// it is "gameScene".
    /// </summary>
    static string scene;
    /// <summary>
    /// BannerView.requested as of the last printed screen, so each new LoadAd is reported once.
    /// </summary>
    static int banners;

    public static void Main(string[] args)
    {
        // "--prefs PATH" picks the save file; without it, or when it is the last argument,
        // playerprefs.txt in the working directory is used.
        int i = Array.IndexOf(args, "--prefs");
        Console.Write(Start(i >= 0 && i + 1 < args.Length ? args[i + 1] : "playerprefs.txt"));
        string line;
        // Input ends at end of stream or at a line that is "quit" after trimming; the prefs are
        // written once on the way out.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(Command(line));
        PlayerPrefs.Save();
    }

    // 新しく起動する（保存ファイルがあれば続きから）
    public static string Start(string prefsFile)
    {
        // Unload(true) also destroys objects kept by DontDestroyOnLoad, and clearing output drops
        // old lines, so a second Start begins from nothing.
        Runtime.Unload(true);
        Runtime.output.Clear();
        PlayerPrefs.UseFile(prefsFile);
        // Sets the baseline so a banner requested before this start is not reported.
        banners = BannerView.requested;
        Load("init");
        return Settle();
    }

    public static string Command(string line)
    {
        // A blank line gives no words, so FirstOrDefault is null and the command returns ""
        // without running a frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: return "";
                // "tap" without a number taps the empty spot (N < 0).
                case "tap": Tap(words.Length > 1 ? int.Parse(words[1]) : -1); break;
                case "press": Press(words[1]); break;
                case "call": Call(words[1], words[2], words.Skip(3).ToArray()); break;
                // The loop adds 1/32 s per frame until it reaches the given time, so "wait 0.5"
                // runs 16 frames, and Settle then adds one more.
                case "wait": for (double t = 0; t < double.Parse(words[1], CultureInfo.InvariantCulture); t += Runtime.FrameTime) Runtime.Frame(); break;
                // Only records the request in Runtime.pendingScene; Settle builds the scene.
                case "load": SceneManager.LoadScene(words[1]); break;
                default: return "unknown command: " + line + "\n";
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException || e is NullReferenceException)
        {
            // Reached for a missing word, a bad number or a Call with no such object or method;
            // exceptions thrown by game code are already logged by Runtime.Guard.
            return "can't do: " + line + "\n";
        }
        return Settle();
    }

    // タップ: 場所のタップエリア N（N < 0 なら何もない所）で押して離す
    static void Tap(int n) => Runtime.Click(TapPoint(n), TapPoint(n));

    // 押しては離す場所が別々のタップ（テスト用）
    public static string Drag(int from, int to)
    {
        // Press lands on tap area from and release on tap area to, each in its own frame.
        Runtime.Click(TapPoint(from), TapPoint(to));
        return Settle();
    }

    /// <summary>
    /// Tap areas are turned into screen pixels with the main camera, the inverse of
    /// ScreenToWorldPoint, so a converted point maps back to the area's centre.
    /// </summary>
    static Vector3 TapPoint(int n) =>
        n < 0 ? new Vector3(320, 60, 0) : Camera.main.WorldToScreenPoint(placeParts[CurrentPlace()].taps[n].transform.position);

    static void Press(string name)
    {
        // GameObject.Find sees only active objects, so a hidden button counts as missing.
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button != null && button.enabled && button.interactable) Runtime.Guard(button.onClick.Invoke);
        else Runtime.output.Add(name + " can't be pressed");
    }

    static void Call(string name, string method, string[] args)
    {
        // Takes the first live object with that name, active or not, and the first public method
        // of any of its components whose name and argument count match; First throws when none
        // does.
        var target = Runtime.Live(false).First(g => g.name == name).GetComponents<Component>()
            .SelectMany(c => c.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == args.Length).Select(m => (c, m)))
            .First();
        // Each word is converted to its parameter's type with the invariant culture, so "0.5"
        // reads the same under any locale.
        var values = target.m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        Runtime.Guard(() => target.m.Invoke(target.c, values));
    }

    static void Load(string name)
    {
        // Objects of the old scene go, except those kept by DontDestroyOnLoad; Awake runs only
        // after the whole scene is built, so references are set first.
        Runtime.Unload();
        scene = name;
        Build(name);
        Runtime.SceneLoaded();
    }

    // 1 フレーム進め、頼まれたシーンを読み込み、画面を出す
    static string Settle()
    {
        // The loop follows chains of LoadScene requests, giving each new scene a frame so its
        // Start runs before the screen is read.
        Runtime.Frame();
        while (Runtime.pendingScene != null)
        {
            string next = Runtime.pendingScene;
            Runtime.pendingScene = null;
            Load(next);
            Runtime.Frame();
        }
        var screen = new StringBuilder();
        if (scene == "gameScene") GameScreen(screen);
        else
        {
            screen.AppendLine("== " + scene + " ==");
            foreach (var g in Runtime.Live(true).Where(g => g.transform.parent == null)) Describe(g, screen);
        }
        // Printed once per increase; banners is then reset to the current count.
        if (BannerView.requested > banners) screen.AppendLine("ad banner requested (no ads here)");
        banners = BannerView.requested;
        // Log and sound lines collected since the last screen follow it and are then cleared.
        Runtime.output.ForEach(l => screen.AppendLine(l));
        Runtime.output.Clear();
        return screen.ToString();
    }

    /// <summary>
    /// currentPlace is a non-public field, so it is read by reflection from the GamesceneController
    /// object.
    /// </summary>
    static int CurrentPlace() => (int)typeof(GamesceneController).GetField("currentPlace", BindingFlags.NonPublic | BindingFlags.Instance)
        .GetValue(GameObject.Find("GamesceneController").GetComponent<GamesceneController>());

    static void GameScreen(StringBuilder screen)
    {
        int n = CurrentPlace();
        var (background, taps, diffs) = placeParts[n];
        screen.AppendLine("== gameScene: place " + n + " ==");
        screen.AppendLine("background " + background.sprite?.name);
        foreach (var d in diffs.Where(d => d.activeInHierarchy && d.GetComponent<SpriteRenderer>().sprite != null))
            screen.AppendLine(d.name + " " + d.GetComponent<SpriteRenderer>().sprite.name);
        // Lists the indexes of active tap areas, which are the numbers "tap N" accepts.
        screen.AppendLine("taps " + string.Join(" ", Enumerable.Range(0, taps.Length).Where(i => taps[i].activeInHierarchy)));
        var move = GameObject.Find("MoveBtn").GetComponent<MoveBtnController>();
        // Only shown move buttons appear, with their target place, for example "left->3 center->0
        // (off)"; "(off)" marks a disabled button.
        screen.AppendLine("move " + string.Join(" ", new[] { ("left", move.leftBtn, move.leftMovePlaceNo), ("center", move.centerBtn, move.centerMovePlaceNo), ("right", move.rightBtn, move.rightMovePlaceNo) }
            .Where(b => b.Item2.gameObject.activeInHierarchy).Select(b => b.Item1 + "->" + b.Item3 + (b.Item2.enabled ? "" : " (off)"))));
        var items = GameObject.Find("ItemBoxes").GetComponent<ItemController>();
        bool ja = Application.systemLanguage == SystemLanguage.Japanese;
        // One entry per item box: "-" when empty, otherwise the item's text in the system
        // language, with "*" on the selected one.
        screen.AppendLine("items " + string.Join(" | ", items.itemboxes.Select(b => !b.i_box.isPossess ? "-" :
            (ja ? items.escapeItem.itemInfo[b.i_box.itemNo].textJa : items.escapeItem.itemInfo[b.i_box.itemNo].textEn) + (b.i_box.isSelected ? "*" : ""))));
        foreach (var name in new[] { "CommentArea", "TalkDlg", "ItemDialog", "HintDlg", "TutDlg", "GameMenu" })
        {
            var dialog = GameObject.Find(name);
            if (dialog != null) Describe(dialog, screen);
        }
    }

    // 表示中の UI を並べる: 文字、絵（スプライト名）、ボタン
    static void Describe(GameObject g, StringBuilder screen)
    {
        var text = g.GetComponent<Text>();
        var image = g.GetComponent<Image>();
        var button = g.GetComponent<Button>();
        // For example a disabled button with the text "OK" gives "Name (button, off) \"OK\""; a
        // hidden Image or one with no sprite adds nothing.
        var line = g.name + (button == null ? "" : button.enabled && button.interactable ? " (button)" : " (button, off)")
            + (string.IsNullOrEmpty(text?.text) ? "" : " \"" + text.text + "\"")
            + (image?.sprite == null || !image.enabled ? "" : " <" + image.sprite.name + ">");
        // An object with nothing to show and no children is skipped; every child is indented the
        // same two spaces, whatever its depth.
        if (line != g.name || g.transform.childCount > 0) screen.AppendLine((g.transform.parent == null ? "" : "  ") + line);
        // A child with activeSelf false is skipped along with its whole subtree.
        foreach (Transform child in g.transform)
            if (child.gameObject.activeSelf) Describe(child.gameObject, screen);
    }
}
