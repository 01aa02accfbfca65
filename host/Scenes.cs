// The host's scenes: what the Unity editor's scene files hold for this game (they are not in this
// source), built in code. Each scene gets the objects, names, components, references and button
// wiring that the game's scripts look for (../shared/HOST.md); the art is blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
    // 場所ごとのタップエリア数/背景差分数
    static readonly int[][] placeSizes = ("6/6 7/4 8/6 7/8 6/3 1/1 1/1 1/0 7/2 3/1 3/1 1/1 2/0 4/8 1/0 2/1 1/0 2/1 2/2 1/1 " +
        "2/4 6/4 1/0 1/1 1/0 5/5 4/4 1/1 4/2 5/2 1/0 1/0 1/0 1/1 2/3 1/1 5/5 1/0 2/2 14/9 9/5 12/6 9/4 9/4 1/0 1/0 9/4 1/0 1/0")
        .Split(' ').Select(s => s.Split('/').Select(int.Parse).ToArray()).ToArray();

    // 場所4以降の「戻る」（中央ボタン）の行き先
    static readonly int[] backPlaces = { 0, 4, 4, 4, 4, 4, 4, 1, 0, 12, 12, 0, 1, 1, 17, 17, 1, 20, 21, 20, 2, 2, 2, 26, 2,
        28, 28, 28, 28, 3, 3, 3, 35, 0, 0, 3, 10, 9, 4, 4, 0, 2, 0, 46, 8 };

    /// <summary>
    /// Per place index: its background renderer, tap areas and background diffs. BuildGame sets it
    /// and TapPoint and GameScreen read it; it is not cleared when another scene loads.
    /// </summary>
    static (SpriteRenderer background, GameObject[] taps, GameObject[] diffs)[] placeParts;

    static void Build(string scene)
    {
        // Every scene gets a camera, so Camera.main exists for tap conversion.
        Obj("Main Camera", null, typeof(Camera));
        // A scene name not listed here gets only the camera.
        switch (scene)
        {
            case "init": BuildInit(); break;
            // The title scene is one button that asks for the op scene.
            case "title": Btn("TitleStart", null, () => SceneManager.LoadScene("op")); break;
            case "op": BuildOp(); break;
            case "gameScene": BuildGame(); break;
            case "gameClear": BuildClear(); break;
        }
        // 他のスクリプトを指すフィールドは、シーン内のその型のオブジェクトを指す
        var all = Runtime.Live(false).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
        // Each public field typed as a script and still null gets the first component of that type
        // among all live objects, inactive ones included. Fields set explicitly above are skipped,
        // and a type with no instance leaves the field null.
        foreach (var c in all)
            foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null))
                f.SetValue(c, all.FirstOrDefault(f.FieldType.IsInstanceOfType));
    }

    static void BuildInit()
    {
        Obj("Admob", null, typeof(AdmobController));
        var sound = Obj("Sound", null, typeof(SoundController)).GetComponent<SoundController>();
        // One 60 s music clip and six 1 s effects, so a non-looping effect stops playing after 32
        // frames of 1/32 s.
        sound.BGM = new[] { new AudioClip { name = "bgm", length = 60 } };
        sound.SE = new[] { "pon", "shoulder-touch1", "go-piece1", "itemgetsea", "key-in1", "dooropen" }
            .Select(n => new AudioClip { name = n, length = 1 }).ToArray();
        Obj("Init", null, typeof(InitController));
    }

    static void BuildOp()
    {
        var op = Obj("OpController", null, typeof(OpController)).GetComponent<OpController>();
        // The text area is a child of the controller's own object.
        op.comArea = UI("comArea", op.gameObject);
        op.nameTagText = Txt("nameTagText", op.comArea);
        op.comText = Txt("comText", op.comArea);
        // A full-screen button, so tapping anywhere calls setComText.
        Btn("OpScreen", null, op.setComText);
    }

    static void BuildClear()
    {
        // The dialog and its clearText image start hidden; the ClearScreen button opens the dialog
        // with 0.
        var dialog = UI("ClearDialog", null, typeof(DialogShowText)).GetComponent<DialogShowText>();
        var clearText = Img("clearText", dialog.gameObject);
        clearText.sprite = Resources.Load<Sprite>("clearText");
        dialog.clearText = clearText.gameObject;
        dialog.clearText.SetActive(false);
        Btn("ClearClose", dialog.gameObject, dialog.Close);
        dialog.gameObject.SetActive(false);
        Btn("ClearScreen", null, () => dialog.Open(0));
    }

    static void BuildGame()
    {
        var gc = Obj("GamesceneController", null, typeof(GamesceneController)).GetComponent<GamesceneController>();
        Obj("FlagController", null, typeof(FlagController));
        Obj("SE", null, typeof(SEController), typeof(AudioSource));

        var items = Obj("ItemBoxes", null, typeof(ItemController), typeof(EscapeItem)).GetComponent<ItemController>();
        items.itemboxDefFrame = Resources.Load<Sprite>("itemboxDefFrame");
        items.itemboxSelected = Resources.Load<Sprite>("itemboxSelected");
        // Seven boxes, each a button that calls checkItemboxStatus with its own index; Select runs
        // the lambda once per i, so each closure keeps its own value.
        items.itemboxes = Enumerable.Range(0, 7).Select(i =>
        {
            var box = Btn("ItemBox" + i, items.gameObject, () => items.checkItemboxStatus(i)).gameObject.AddComponent<ItemBoxController>();
            box.boxNo = i;
            box.itemImage = Img("itemImage", box.gameObject);
            return box;
        }).ToArray();

        var move = Obj("MoveBtn", null, typeof(MoveBtnController)).GetComponent<MoveBtnController>();
        // Move buttons carry CanvasRenderer, Animator and BtnAniController on top of Button and
        // Image.
        Button MoveButton(string name, Action onClick) => Btn(name, move.gameObject, onClick,
            typeof(CanvasRenderer), typeof(Animator), typeof(BtnAniController));
        move.leftBtn = MoveButton("MoveBtnLeft", gc.LeftBtnTapped);
        move.centerBtn = MoveButton("MoveBtnCenter", gc.CenterBtnTapped);
        move.rightBtn = MoveButton("MoveBtnRight", gc.RightBtnTapped);
        // MainUIManager gets the same three Button objects that MoveBtnController holds.
        Obj("MainUI", null, typeof(MainUIManager)).GetComponent<MainUIManager>().moveBtns = new[] { move.leftBtn, move.centerBtn, move.rightBtn };

        var comment = UI("CommentArea", null, typeof(CommentController)).GetComponent<CommentController>();
        comment.comText = Txt("comText", comment.gameObject);

        var talk = UI("TalkDlg", null, typeof(TalkDlgController)).GetComponent<TalkDlgController>();
        talk.talkUp = UI("talkUp", talk.gameObject);
        talk.bgTalkUpImg = Img("bgTalkUpImg", talk.talkUp);
        talk.bgNameTagUp = Img("bgNameTagUp", talk.talkUp);
        talk.textNameTagUp = Txt("textNameTagUp", talk.talkUp);
        talk.textTalkUp = Txt("textTalkUp", talk.talkUp);
        talk.talkDown = UI("talkDown", talk.gameObject);
        talk.bgTalkDownImg = Img("bgTalkDownImg", talk.talkDown);
        talk.bgNameTagDown = Img("bgNameTagDown", talk.talkDown);
        talk.textNameTagDown = Txt("textNameTagDown", talk.talkDown);
        talk.textTalkDown = Txt("textTalkDown", talk.talkDown);

        var dialog = UI("ItemDialog", null, typeof(ItemDialogController)).GetComponent<ItemDialogController>();
        dialog.itemDlgBg = Img("itemDlgBg", dialog.gameObject);
        dialog.itemText = Txt("itemText", dialog.gameObject);
        // A single Image serves four fields, and tapping it calls items.itemCombine.
        dialog.itemImage = dialog.dialogItemImg = items.dialogItemImg =
            Btn("ItemDlgImage", dialog.gameObject, items.itemCombine).GetComponent<Image>();
        // Both close-button fields point to the same Button.
        dialog.closeButton = dialog.itemDlgCloseBtn = Btn("ItemDlgClose", dialog.gameObject, dialog.closeItemDialog);
        dialog.gameObject.SetActive(false);

        var hint = UI("HintDlg", null, typeof(HintDlgController)).GetComponent<HintDlgController>();
        gc.hintDlg = hint.gameObject;
        Btn("HintBtn", null, hint.initialSetUp);
        var page1 = UI("HintDlg1", hint.gameObject, typeof(HintDlg1Controller)).GetComponent<HintDlg1Controller>();
        page1.hintCom = Txt("hintCom", page1.gameObject);
        for (int i = 0; i < 8; i++)
        {
            // Copies the loop variable so each Hint button keeps its own n; captured directly,
            // every closure would share i and see 8 after the loop.
            int n = i;
            Btn("Hint" + n, page1.gameObject, () => hint.showHintDlg(n));
        }
        // The second hint page starts hidden (set below), while the first stays active under
        // HintDlg.
        var page2 = UI("HintDlg2", hint.gameObject, typeof(hintDlg2Controller)).GetComponent<hintDlg2Controller>();
        var p2 = page2.gameObject;
        page2.hintCom = Txt("hintCom", p2);
        page2.mainBg = UI("mainBg", p2);
        page2.mainImgBg = Img("mainImgBg", page2.mainBg);
        page2.mainImg = Img("mainImg", page2.mainBg);
        page2.subImgBg0 = Img("subImgBg0", p2);
        page2.subImgBg1 = Img("subImgBg1", p2);
        page2.subImgBg2 = Img("subImgBg2", p2);
        page2.subBg1 = UI("subBg1", p2);
        page2.sub1Img0 = Img("sub1Img0", page2.subBg1);
        page2.subBg2 = UI("subBg2", p2);
        page2.sub2Img0 = Img("sub2Img0", page2.subBg2);
        page2.sub2Img1 = Img("sub2Img1", page2.subBg2);
        page2.subBg3 = UI("subBg3", p2);
        page2.sub3Img0 = Img("sub3Img0", page2.subBg3);
        page2.sub3Img1 = Img("sub3Img1", page2.subBg3);
        page2.sub3Img2 = Img("sub3Img2", page2.subBg3);
        var hintClose = Btn("HintClose", p2, page2.closeDlg2);
        page2.btnClose = hintClose.gameObject;
        page2.btnCloseImg = hintClose.GetComponent<Image>();
        p2.SetActive(false);

        var tut = UI("TutDlg", null, typeof(TutDlgController)).GetComponent<TutDlgController>();
        tut.tutImg = Img("tutImg", tut.gameObject);
        tut.btnPre = Btn("TutPre", tut.gameObject, tut.pagePre).gameObject;
        tut.btnNext = Btn("TutNext", tut.gameObject, tut.pageNext).gameObject;
        // The tutorial close button is handed over only as its Image; its click still calls
        // closeTutDlg.
        tut.btnClose = Btn("TutClose", tut.gameObject, tut.closeTutDlg).GetComponent<Image>();
        tut.gameObject.SetActive(false);

        // GameMenu carries its own Image, used as gmBgImg, and the whole menu starts hidden until
        // MenuBtn opens it.
        var menu = UI("GameMenu", null, typeof(GameMenuController), typeof(Image)).GetComponent<GameMenuController>();
        Btn("MenuBtn", null, menu.openGmDlg);
        menu.gmBgImg = menu.GetComponent<Image>();
        menu.btnTutImg = Btn("GmTut", menu.gameObject, menu.openTut).GetComponent<Image>();
        menu.btnHomeImg = Btn("GmHome", menu.gameObject, menu.backToTitle).GetComponent<Image>();
        menu.btnBackImg = Btn("GmBack", menu.gameObject, menu.backToGame).GetComponent<Image>();
        menu.gameObject.SetActive(false);

        // One object per placeSizes entry (49), each with the game's script type named "place"
        // plus its index, looked up by name in the game's assembly.
        gc.places = Enumerable.Range(0, placeSizes.Length)
            .Select(n => Obj("place" + n, null, typeof(GamesceneController).Assembly.GetType("place" + n))).ToArray();
        // BuildPlace needs the full places array, so it runs only after every place object exists.
        placeParts = gc.places.Select((place, n) => BuildPlace(place, n, gc.places)).ToArray();
        Obj("Animator", null, typeof(Animator), typeof(resetAnimManager));
    }

    // 場所: placeObjects の下にタップエリア（離して並べた当たり判定）と背景差分、別に背景
    static (SpriteRenderer, GameObject[], GameObject[]) BuildPlace(GameObject place, int n, GameObject[] places)
    {
        // Tap areas and diffs sit under placeObjects; the background is its sibling under the
        // place.
        var objects = Obj("placeObjects", place);
        var background = Obj("background", place, typeof(SpriteRenderer));
        var taps = Enumerable.Range(0, placeSizes[n][0]).Select(i =>
        {
            var tap = Obj("tap" + i, objects, typeof(BoxCollider2D));
            // Four areas per row, 120 apart from x = -180, rows going down from y = 300. For
            // example tap5 is at (-60, 180); with size 100 the boxes leave 20-unit gaps and never
            // overlap.
            tap.transform.position = new Vector3(-180 + i % 4 * 120, 300 - i / 4 * 120, 0);
            tap.GetComponent<BoxCollider2D>().size = new Vector2(100, 100);
            return tap;
        }).ToArray();
        var diffs = Enumerable.Range(0, placeSizes[n][1]).Select(i => Obj("diff" + i, objects, typeof(SpriteRenderer))).ToArray();
        // The place script is taken to be the first MonoBehaviour on the place object.
        var script = place.GetComponents<MonoBehaviour>()[0];
        foreach (var f in script.GetType().GetFields())
        {
            // Fields are matched by name. Places 0 to 3 form a ring: left of 0 is 3 and right of 3
            // is 0. From place 4 on, center goes to backPlaces[n - 4], so place 4 goes to 0 and
            // place 11 goes to 1. Anything else gives null and is left as the script had it.
            object value =
                f.Name == "placeNo" ? n :
                f.Name == "placeObjects" ? objects :
                f.Name == "background" ? background :
                f.Name == "tapAreas" ? (object)taps :
                f.Name == "bgDiffs" ? diffs :
                f.Name.StartsWith("left") && n < 4 ? places[(n + 3) % 4] :
                f.Name.StartsWith("right") && n < 4 ? places[(n + 1) % 4] :
                f.Name.StartsWith("center") && n >= 4 ? places[backPlaces[n - 4]] : null;
            if (value != null) f.SetValue(script, value);
        }
        return (background.GetComponent<SpriteRenderer>(), taps, diffs);
    }

    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        // The GameObject constructor registers the object as live at once; the parent is attached
        // afterwards.
        var g = new GameObject(name, components);
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>
    /// RectTransform comes first, so it becomes the object's transform instead of a plain
    /// Transform.
    /// </summary>
    static GameObject UI(string name, GameObject parent, params Type[] components) =>
        Obj(name, parent, components.Prepend(typeof(RectTransform)).ToArray());

    static Image Img(string name, GameObject parent) => UI(name, parent, typeof(Image)).GetComponent<Image>();

    static Text Txt(string name, GameObject parent) => UI(name, parent, typeof(Text)).GetComponent<Text>();

    static Button Btn(string name, GameObject parent, Action onClick, params Type[] more)
    {
        // Components end up in the order RectTransform, Button, Image, then any extra types.
        var button = UI(name, parent, more.Prepend(typeof(Image)).Prepend(typeof(Button)).ToArray()).GetComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }
}
