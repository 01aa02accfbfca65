/*
 * Shows a one-speaker talk dialog picked by an integer id from 0 to 15, where each id names a
 * character and scene. openTalkArea resets the panels, picks Japanese or English from the system
 * language, loads the name-tag and background sprites from Resources, fills in the name tag and
 * the spoken line, and then activates the object. closeTalkArea hides and clears everything and
 * unloads those sprites. Ids 0 and 11–15 use the lower panel and ids 1–10 the upper one, and all
 * three setup helpers must keep that same split. The spoken line depends on progress values in
 * FlagController.Instance.flagNo, and some branches write flags back through saveFlag, so opening
 * a dialog can change saved game state.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkDlgController : MonoBehaviour
{

    public MainUIManager mainUIManager;
    /// <summary>
    /// Upper and lower dialog panels; ids 1–10 (and any negative id) go to talkUp, and ids 0 and 11
    /// and above go to talkDown. Each open turns exactly one of them on.
    /// </summary>
    public GameObject talkUp;
    public GameObject talkDown;
    /// <summary>
    /// Text targets are split the same way as the panels. Writing an id's text into the wrong
    /// panel's field would leave it invisible, because that panel stays inactive.
    /// </summary>
    public Text textTalkUp;
    public Text textTalkDown;
    public Text textNameTagUp;
    public Text textNameTagDown;
    /// <summary>
    /// Remembers the sprites loaded by the last setTalkSprite call so closeTalkArea can hand the
    /// same objects to Resources.UnloadAsset.
    /// </summary>
    Sprite bgTalkSp;
    Sprite tagNameSp;
    public Image bgTalkUpImg;
    public Image bgTalkDownImg;
    public Image bgNameTagUp;
    public Image bgNameTagDown;

    /// <summary>
    /// Serialized so it shows in the inspector, but initialSetUp overwrites it on every open. A
    /// value set by hand only lasts until the next openTalkArea.
    /// </summary>
    [SerializeField]
    bool isLangJa;

    /// <summary>
    /// True from the start of openTalkArea until the end of closeTalkArea.
    /// </summary>
    public bool isOpenCalled = false;

    /// <summary>
    /// Indices into FlagController.Instance.flagNo that this dialog uses as its own counters.
    /// Entries 94 and 95 cycle 0→1→2→0 for ids 8 and 9. Entries 97, 98, 99 and 100 mark that ids 1,
    /// 2, 0 and 10 have already given their first greeting.
    /// </summary>
    int divFlagNo = 94;
    int divFlagNo2 = 95;
    int divFlagNo3 = 97;
    int divFlagNo4 = 98;
    int divFlagNo5 = 99;
    int divFlagNo6 = 100;

    /// <summary>
    /// Entry point for showing a dialog; _val is the speaker/scene id. The order matters:
    /// initialSetUp must run first because it clears the old text and sets isLangJa, which
    /// setNameText and setComText read. The object is activated only after all content is in place.
    /// </summary>
    public void openTalkArea(int _val)
    {
        isOpenCalled = true;
        // Hides both panels so only the one chosen by setTalkSprite ends up visible, even if the
        // previous dialog used the other panel.
        initialSetUp();
        setTalkSprite(_val);
        setNameText(_val);
        // setComText may call saveFlag, so each open, not each close, advances the counters and
        // first-visit markers.
        setComText(_val);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Undoes openTalkArea: hides both panels and this object, clears every text and Image sprite,
    /// releases the loaded sprites, and clears isOpenCalled last.
    /// </summary>
    public void closeTalkArea()
    {
        talkUp.SetActive(false);
        talkDown.SetActive(false);
        this.gameObject.SetActive(false);
        textTalkUp.text = null;
        textTalkDown.text = null;
        textNameTagUp.text = null;
        textNameTagDown.text = null;
        // Sprite references are cleared from all four Images before the unload calls, so no Image
        // still points at the sprites being released.
        bgTalkDownImg.sprite = null;
        bgNameTagDown.sprite = null;
        bgTalkUpImg.sprite = null;
        bgNameTagUp.sprite = null;
        Resources.UnloadAsset(bgTalkSp);
        Resources.UnloadAsset(tagNameSp);
        // After the two explicit unloads, this also frees any other loaded assets that nothing
        // references anymore. This work happens on every close.
        Resources.UnloadUnusedAssets();
        isOpenCalled = false;
    }

    /// <summary>
    /// Resets the dialog to a blank state and decides the language. Called only from openTalkArea,
    /// before any content is set.
    /// </summary>
    void initialSetUp()
    {
        textTalkUp.text = null;
        textTalkDown.text = null;
        textNameTagUp.text = null;
        textNameTagDown.text = null;
        talkUp.SetActive(false);
        talkDown.SetActive(false);
        // Application.systemLanguage is a UnityEngine.SystemLanguage enum, so ToString gives its
        // member name. Only the Japanese member selects Japanese text; every other system language
        // falls back to English.
        string currentLanguage = Application.systemLanguage.ToString();
        if(currentLanguage == "Japanese"){
            isLangJa = true;
        }else{
            isLangJa = false;
        }
    }
    

    /// <summary>
    /// Loads the name-tag sprite for the id and the background for the chosen panel, assigns both
    /// to that panel's Images, and turns that panel on. Several ids share one tag asset: frog for
    /// 1, 2, 3 and 12, and monkey for 4, 5, 6, 8, 9 and 11. For an id outside 0–15, no case matches
    /// and tagNameSp keeps whatever it held before this call.
    /// </summary>
    void setTalkSprite(int _val)
    {
        switch (_val)
        {
            case 0:///つる
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagTuru");
                break;
            case 1:///カエル
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagFlog");
                break;
            case 2:///カエル2
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagFlog");
                break;
            case 3:///カエル(場所)
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagFlog");
                break;
            case 4:///サル腹減り
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagMonkey");
                break;
            case 5:///サル欲しい
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagMonkey");
                break;
            case 6:///サル食べ物
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagMonkey");
                break;
            case 7:///ウシ
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagBlueCow");
                break;
            case 8:///サル（手水）
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagMonkey");
                break;
            case 9:///サル(温泉)
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagMonkey");
                break;
            case 10:///テング(扇なし)
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagTengu");
                break;
            case 11:///サル2（帰る）
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagMonkey");
                break;
            case 12:///カエル3（帰る）
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagFlog");
                break;
            case 13:///ツル2
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagTuru");
                break;
            case 14:///テング(ラスト)
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagTengu");
                break;
            case 15:///ウシ(目的確認)
                tagNameSp = Resources.Load<Sprite>("dialogImg/talkDlg/nameTagBlueCow");
                break;
        }

        // Picks the panel. Example: _val 0 → lower panel with talkBG2; _val 7 → upper panel with
        // talkBG; _val 13 → lower panel with talkBG2. setNameText and setComText use the same
        // test, so the name and line land in the panel enabled here.
        if ((_val == 0) || _val > 10)
        {
            bgTalkSp = Resources.Load<Sprite>("dialogImg/talkDlg/talkBG2");
            bgTalkDownImg.sprite = bgTalkSp;
            bgNameTagDown.sprite = tagNameSp;
            talkDown.SetActive(true);
        }
        else
        {
            bgTalkSp = Resources.Load<Sprite>("dialogImg/talkDlg/talkBG");
            bgTalkUpImg.sprite = bgTalkSp;
            bgNameTagUp.sprite = tagNameSp;
            talkUp.SetActive(true);
        }

        // Only ids 11–15 move the lower panel, to local position (0, 20, 0). Id 0 uses the lower
        // panel but does not set its position here.
        if (_val > 10)
            talkDown.GetComponent<RectTransform>().localPosition = new Vector3(0, 20, 0);
    }


    /// <summary>
    /// Writes the localized speaker name into the name tag of the panel setTalkSprite enabled. Ids
    /// 0 and 11–15 write textNameTagDown, and ids 1–10 write textNameTagUp. When adding an id, its
    /// case must use the same panel as the test in setTalkSprite. An unmatched id leaves both tags
    /// empty, as initialSetUp cleared them.
    /// </summary>
    void setNameText(int _val)
    {
        switch (_val)
        {
            // Each case chooses between a Japanese and an English name using isLangJa, as set by
            // initialSetUp during the same openTalkArea call.
            case 0:///つる
                if (isLangJa)
                {
                    textNameTagDown.text = "つる";
                }
                else
                {
                    textNameTagDown.text = "crane";
                }
                break;
            case 1:///カエル
                if (isLangJa)
                {
                    textNameTagUp.text = "かえる";
                }
                else
                {
                    textNameTagUp.text = "frog";
                }
                break;
            case 2:///カエル2
                if (isLangJa)
                {
                    textNameTagUp.text = "かえる";
                }
                else
                {
                    textNameTagUp.text = "frog";
                }
                break;
            case 3:///カエル(場所)
                if (isLangJa)
                {
                    textNameTagUp.text = "かえる";
                }
                else
                {
                    textNameTagUp.text = "frog";
                }
                break;
            case 4:///サル腹減り
                if (isLangJa)
                {
                    textNameTagUp.text = "さる";
                }
                else
                {
                    textNameTagUp.text = "monkey";
                }
                break;
            case 5:///サル欲しい？
                if (isLangJa)
                {
                    textNameTagUp.text = "さる";
                }
                else
                {
                    textNameTagUp.text = "monkey";
                }
                break;
            case 6:///サル食べ物
                if (isLangJa)
                {
                    textNameTagUp.text = "さる";
                }
                else
                {
                    textNameTagUp.text = "monkey";
                }
                break;
            case 7:///ウシ
                if (isLangJa)
                {
                    textNameTagUp.text = "うし";
                }
                else
                {
                    textNameTagUp.text = "cow";
                }
                break;
            case 8:///サル（手水）
                if (isLangJa)
                {
                    textNameTagUp.text = "さる";
                }
                else
                {
                    textNameTagUp.text = "monkey";
                }
                break;
            case 9:///サル(温泉)
                if (isLangJa)
                {
                    textNameTagUp.text = "さる";
                }
                else
                {
                    textNameTagUp.text = "monkey";
                }
                break;
            case 10:///テング(扇なし)
                if (isLangJa)
                {
                    textNameTagUp.text = "てんぐ";
                }
                else
                {
                    textNameTagUp.text = "tengu";
                }
                break;
            // Ids 11–15 reuse names from earlier ids but switch to the lower tag, matching the
            // panel split.
            case 11:///サル2（帰る）
                if (isLangJa)
                {
                    textNameTagDown.text = "さる";
                }
                else
                {
                    textNameTagDown.text = "monkey";
                }
                break;
            case 12:///カエル3（帰る）
                if (isLangJa)
                {
                    textNameTagDown.text = "かえる";
                }
                else
                {
                    textNameTagDown.text = "frog";
                }
                break;
            case 13:///ツル2
                if (isLangJa)
                {
                    textNameTagDown.text = "つる";
                }
                else
                {
                    textNameTagDown.text = "crane";
                }
                break;
            case 14:///テング(ラスト)
                if (isLangJa)
                {
                    textNameTagDown.text = "てんぐ";
                }
                else
                {
                    textNameTagDown.text = "tengu";
                }
                break;
            case 15:///ウシ(目的確認)
                if (isLangJa)
                {
                    textNameTagDown.text = "うし";
                }
                else
                {
                    textNameTagDown.text = "cow";
                }
                break;
        }
    }
    /// <summary>
    /// Chooses the spoken line from the id, the language and the current flag values, then writes
    /// it into the active panel's text. The Japanese and English switches repeat the same flag
    /// logic, including the saveFlag writes, so a change to a condition must be made in both.
    /// theStr starts empty: any path that matches no branch shows a blank line. tmpFlg stays 0
    /// unless a cycling counter sets it.
    /// </summary>
    void setComText(int _val)
    {
        string theStr = string.Empty;
        int tmpFlg = 0;
        if (isLangJa)
        {
            switch (_val)
            {
                case 0:///つる
                    // Flag 48 splits each character's lines into phases: while it is 0, the id's
                    // normal dialogue runs; when it is 1 and flag 39 is 0, a short direction line
                    // shows; once flag 39 is above 0, a closing line shows. If flag 48 is any
                    // other value and flag 39 is 0, no branch matches and the line stays blank.
                    if (FlagController.Instance.flagNo[48]==0)
                    {
                        // First-visit marker: the first talk saves 1 into entry 99 and shows the
                        // greeting. Every later talk skips the greeting and goes to the flag 21
                        // checks.
                        if (FlagController.Instance.flagNo[divFlagNo5] == 0)
                        {
                            FlagController.Instance.saveFlag(divFlagNo5, 1); 
                            theStr = "そなたが世継か";
                        }
                        else
                        {
                            if (FlagController.Instance.flagNo[21] == 0)
                            {
                                theStr = "的に矢を射ることができるかの？";
                            }
                            else if (FlagController.Instance.flagNo[21] == 1 && FlagController.Instance.flagNo[48]==0)
                            {
                                theStr = "見事じゃ！";
                            }else{
                                theStr = "お父上によろしくの";
                            }
                        }
                    }else if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0){
                        theStr = "左じゃの";
                    }else if (FlagController.Instance.flagNo[39] > 0){
                        theStr = "光を天に！";
                        
                    }
                    break;
                case 1:///カエル
                    if (FlagController.Instance.flagNo[48]==0)
                    { 
                        // While flag 12 is 0, the frog gives its first greeting once (marking
                        // entry 97) and then repeats its request. Any non-zero flag 12 shows the
                        // thanks line instead.
                        if (FlagController.Instance.flagNo[12] == 0)
                        {
                            if (FlagController.Instance.flagNo[divFlagNo3] == 0)
                            {
                                FlagController.Instance.saveFlag(divFlagNo3, 1); 
                                theStr = "はじめましてケロ";
                            }
                            else
                            {
                                theStr = "水芸が見たいケロ";
                            }
                        }else{
                            theStr = "あっぱれケロ";
                        }
                    }else if (FlagController.Instance.flagNo[39] == 0)
                    {
                        theStr = "ケロケロッ";
                    }
                    else if (FlagController.Instance.flagNo[39] > 0)
                    {
                        theStr = "ケロ...";                        
                    }
                    break;
                case 2:///カエル2
                    if (FlagController.Instance.flagNo[48]==0)
                    {
                        if (FlagController.Instance.flagNo[12] == 0)
                        {
                            // Same first-greeting pattern as id 1, but it uses entry 98, so each
                            // frog tracks its own greeting separately.
                            if (FlagController.Instance.flagNo[divFlagNo4] == 0)
                            {
                                FlagController.Instance.saveFlag(divFlagNo4, 1); 
                                theStr = "久しぶりの御客さんだケロ";
                            }
                            else
                            {
                                theStr = "水が出ないケロ";
                            }
                        }
                        else
                        {
                            theStr = "楽しかったケロ";
                        }
                    }else if (FlagController.Instance.flagNo[39] == 0)
                    {
                        theStr = "ケロケロッ";
                    }
                    else if (FlagController.Instance.flagNo[39] > 0)
                    {
                        theStr = "ケロ...";                        
                    }
                    break;
                case 3:///カエル(場所)
                    if (FlagController.Instance.flagNo[48]==0)
                    {
                        // Flag 31 steps through values 0–6, each with its own line. A value
                        // outside 0–6 while flag 48 is 0 leaves the line blank.
                        if (FlagController.Instance.flagNo[31] == 0)
                        {
                            theStr = "これは不思議な鉢植えだケロ";
                        }
                        else if (FlagController.Instance.flagNo[31] == 1)
                        {
                            theStr = "種を植えてみるケロ";
                        }
                        else if (FlagController.Instance.flagNo[31] == 2)
                        {
                            theStr = "水をあげるとスクスク育つケロ";
                        }
                        else if (FlagController.Instance.flagNo[31] == 3)
                        {
                            theStr = "もっと水をあげるケロ";
                        }
                        else if (FlagController.Instance.flagNo[31] == 4)
                        {
                            theStr = "もっともっとケロ";
                        }
                        else if (FlagController.Instance.flagNo[31] == 5)
                        {
                            theStr = "こりゃまた見事な赤カブだケロ";
                        }
                        else if (FlagController.Instance.flagNo[31] == 6)
                        {
                            theStr = "ケロケロッ";
                        }
                    }else if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0){
                        theStr = "上だケロ";
                    }else if (FlagController.Instance.flagNo[39] > 0){
                        theStr = "ケロ...";
                        
                    }
                    break;
                // Ids 4–6 always show a fixed line, whatever the flags say.
                case 4:///サル
                    theStr = "お腹すいた...";
                    break;
                case 5:///サル
                    theStr = "何か食べるものを...";
                    break;
                case 6:///サル
                    theStr = "食べもの...";
                    break;
                case 7:///ウシ
                    // Shows the direction line only in the phase where flag 48 is 1 and flag 39 is
                    // 0. In every other state it shows the plain cow sound.
                    if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0)
                    {
                        theStr = "右も〜";
                    }else{
                        theStr = "も〜";
                    }
                    break;
                case 8:///サル（手水）
                    // Cycles entry 94 through three lines, advancing on each talk. Trace: stored 0
                    // → tmpFlg 1, saved 1, first line; stored 1 → tmpFlg 2, saved 2, second line;
                    // stored 2 → saved 0, tmpFlg stays 0, third line; then it starts over. The
                    // value shown is the one just saved, not the one read.
                    if (FlagController.Instance.flagNo[divFlagNo] < 2)
                    {
                        tmpFlg = FlagController.Instance.flagNo[divFlagNo];
                        tmpFlg ++;
                        FlagController.Instance.saveFlag(divFlagNo, tmpFlg);
                    }else{
                        FlagController.Instance.saveFlag(divFlagNo,0);
                    }

                    // tmpFlg is 0 whenever the counter was just reset, so the else branch is the
                    // third line of the cycle.
                    if (tmpFlg == 1)
                    {
                        theStr = "お湯がない...";
                    }
                    else if (tmpFlg == 2)
                    {
                        theStr = "温泉入りたい〜";
                    }
                    else 
                    {
                        theStr = "ご飯の後は温泉！ウキッ！";
                    }   
                    break;
                case 9:///サル(温泉)
                    if (FlagController.Instance.flagNo[48]==0)
                    { 
                        // Same three-step cycle as id 8, using entry 95. It advances only while
                        // flag 48 is 0; in the later phases the counter is left untouched.
                        if (FlagController.Instance.flagNo[divFlagNo2] < 2)
                        {
                            tmpFlg = FlagController.Instance.flagNo[divFlagNo2];
                            tmpFlg ++;
                            FlagController.Instance.saveFlag(divFlagNo2, tmpFlg);
                        }
                        else
                        {
                            FlagController.Instance.saveFlag(divFlagNo2,0);
                        }

                        if (tmpFlg == 1)
                        {
                            theStr = "極楽ウッキッキ〜";
                        }
                        else if (tmpFlg == 2)
                        {
                            theStr = "お礼に箱を直したよ";
                        }
                        else
                        {
                            theStr = "いいお湯〜";
                        } 
                    }else if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0){
                        theStr = "下ウッキ〜";
                    }else if (FlagController.Instance.flagNo[39] > 0){
                        theStr = "あとちょっとウッキ〜";
                        
                    }
                    break;
                case 10:///テング(扇なし)
                        if (FlagController.Instance.flagNo[48]==0)
                        { 
                            // While flag 46 is 0, the first talk shows the greeting and saves 1
                            // into entry 100; later talks repeat the request. A non-zero flag 46
                            // shows the tired line instead.
                            if (FlagController.Instance.flagNo[46] == 0)
                            {
                                if (FlagController.Instance.flagNo[divFlagNo6] == 0)
                                {
                                    FlagController.Instance.saveFlag(divFlagNo6, 1);
                                    theStr = "よく来たのう";
                                }
                                else
                                {
                                    theStr = "助けてやりたいがウチワがなくてのう";
                                }   
                            }else{
                                    theStr = "ちと疲れたわい";
                            }
                        }else if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0){
                            theStr = "左だのう";
                        }else if (FlagController.Instance.flagNo[39] > 0 && FlagController.Instance.flagNo[46] ==1){
                            theStr = "腰が...";
                        }else{
                            theStr = "助けてやりたいがウチワがなくてのう";
                        }
                    break;
                // Ids 11–15 use fixed lines with no flag reads or writes.
                case 11:///サル2（帰る）
                    theStr = "もう帰っちゃうの？";
                    break;
                case 12:///カエル3（帰る）
                    theStr = "また遊びにくるケロ";
                    break;
                case 13:///ツル2
                    theStr = "達者での";
                    break;
                case 14:///テング(ラスト)
                    theStr = "立派なかみさまになるんじゃぞ〜";
                    break;
                case 15:///ウシ(目的確認)
                    theStr = "も〜";
                    break;
            }
        }else{
            // English branch; it follows the Japanese branch case by case, with the same flag
            // indices, conditions and saveFlag writes.
            switch (_val)
            {
                case 0:///つる
                    // Same phases as the Japanese id 0 case, including the one-time write to entry
                    // 99 on the first talk.
                    if (FlagController.Instance.flagNo[48]==0)
                    {
                        if (FlagController.Instance.flagNo[divFlagNo5] == 0)
                        {
                            FlagController.Instance.saveFlag(divFlagNo5, 1); 
                            theStr = "So...you are heir.";
                        }
                        else
                        {
                            if (FlagController.Instance.flagNo[21] == 0)
                            {
                                theStr = "Can you shoot an arrow to the target?";
                            }
                            else if (FlagController.Instance.flagNo[21] == 1 && FlagController.Instance.flagNo[48]==0)
                            {
                                theStr = "Great!";
                            }else{
                                theStr = "Give my best regards to your father.";
                            }
                        }
                    }else if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0){
                        theStr = "Left.";
                    }else if (FlagController.Instance.flagNo[39] > 0){
                        theStr = "Send a light to the sky!";
                        
                    }
                    break;
                case 1:///カエル
                    // Same flag 12 and entry 97 logic as the Japanese id 1 case. This branch runs
                    // instead of the Japanese one, never alongside it, so each talk writes the
                    // marker at most once.
                    if (FlagController.Instance.flagNo[48]==0)
                    {
                        if (FlagController.Instance.flagNo[12] == 0)
                        {
                            if (FlagController.Instance.flagNo[divFlagNo3] == 0)
                            {
                                FlagController.Instance.saveFlag(divFlagNo3, 1); 
                                theStr = "Nice to meet you.";
                            }
                            else
                            {
                                theStr = "I want to see a trick with water.";
                            }
                        }
                        else
                        {
                            theStr = "Great.";
                        }
                    }else if (FlagController.Instance.flagNo[39] == 0){
                        theStr = "Ribbit!";
                    }else if (FlagController.Instance.flagNo[39] > 0){
                        theStr = "Ribbit...";    
                    }
                    break;
                case 2:///カエル2
                    if (FlagController.Instance.flagNo[48]==0)
                    {
                        if (FlagController.Instance.flagNo[12] == 0)
                        {
                            
                            if (FlagController.Instance.flagNo[divFlagNo4] == 0)
                            {
                                FlagController.Instance.saveFlag(divFlagNo4, 1); 
                                theStr = "Wow! A surprise guest!";
                            }
                            else
                            {
                                theStr = "Water doesn't come out...";
                            }
                            
                        }
                        else
                        {
                            theStr = "It was fun!";
                        } 
                    }else if (FlagController.Instance.flagNo[39] == 0){
                        theStr = "Ribbit!";
                    }else if (FlagController.Instance.flagNo[39] > 0){
                        theStr = "Ribbit...";    
                    }
                    break;
                case 3:///カエル(場所)
                    // Flag 31 selects among seven lines, as in the Japanese branch; values outside
                    // 0–6 leave the line blank.
                    if (FlagController.Instance.flagNo[48]==0)
                    {
                        if (FlagController.Instance.flagNo[31] == 0)
                        {
                            theStr = "This is a magic bowl.";
                        }
                        else if (FlagController.Instance.flagNo[31] == 1)
                        {
                            theStr = "Plant a seed.";
                        }
                        else if (FlagController.Instance.flagNo[31] == 2)
                        {
                            theStr = "If you give a water, plant grows very fast.";
                        }
                        else if (FlagController.Instance.flagNo[31] == 3)
                        {
                            theStr = "More water.";
                        }
                        else if (FlagController.Instance.flagNo[31] == 4)
                        {
                            theStr = "More!";
                        }
                        else if (FlagController.Instance.flagNo[31] == 5)
                        {
                            theStr = "What a great red beet!";
                        }
                        else if (FlagController.Instance.flagNo[31] == 6)
                        {
                            theStr = "Ribbit!";
                        }
                    }else if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0){
                        theStr = "Up.";
                    }else if (FlagController.Instance.flagNo[39] > 0){
                        theStr = "Ribbit...";
                        
                    }
                    break;
                case 4:///サル
                    theStr = "I'm starving...";
                    break;
                case 5:///サル
                    theStr = "Give me some food...";
                    break;
                case 6:///サル
                    theStr = "Food...";
                    break;
                case 7:///ウシ
                    if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0)
                    {
                        theStr = "Right.";
                    }else{
                        theStr = "moo";
                    }
                    break;
                case 8:///サル（手水）
                        
                    // Same 0→1→2→0 counter on entry 94 as the Japanese id 8 case. Switching the
                    // system language between talks therefore continues the same cycle.
                    if (FlagController.Instance.flagNo[divFlagNo] < 2)
                    {
                        tmpFlg = FlagController.Instance.flagNo[divFlagNo];
                        tmpFlg ++;
                        FlagController.Instance.saveFlag(divFlagNo, tmpFlg);
                    }else{
                        FlagController.Instance.saveFlag(divFlagNo,0);
                    }

                    if (tmpFlg == 1)
                    {
                        theStr = "Out of hot water...";
                    }
                    else if (tmpFlg == 2)
                    {
                        theStr = "I want to get a hot spring.";
                    }
                    else 
                    {
                        theStr = "After a meal...Hot sprint!!";
                    }
                    break;
                case 9:///サル(温泉)
                    if (FlagController.Instance.flagNo[48]==0)
                    {                          
                        // Counter on entry 95, advanced only while flag 48 is 0, matching the
                        // Japanese id 9 case.
                        if (FlagController.Instance.flagNo[divFlagNo2] < 2)
                        {
                            tmpFlg = FlagController.Instance.flagNo[divFlagNo2];
                            tmpFlg ++;
                            FlagController.Instance.saveFlag(divFlagNo2, tmpFlg);
                        }
                        else
                        {
                            FlagController.Instance.saveFlag(divFlagNo2,0);
                        }

                        if (tmpFlg == 1)
                        {
                            theStr = "This is like a piece of heaven!";
                        }
                        else if (tmpFlg == 2)
                        {
                            theStr = "We fixed the box for our gratitude.";
                        }
                        else
                        {
                            theStr = "Feel Great!";
                        }    
                    }else if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0){
                        theStr = "Down.";
                    }else if (FlagController.Instance.flagNo[39] > 0){
                        theStr = "You are almost there!";
                        
                    }
                    break;
                case 10:///テング(扇なし)
                    // Same flag 46 and entry 100 logic as the Japanese id 10 case, ending in the
                    // same catch-all request line.
                    if (FlagController.Instance.flagNo[48]==0)
                    { 
                        if (FlagController.Instance.flagNo[46] == 0)
                        {
                            if (FlagController.Instance.flagNo[divFlagNo6] == 0)
                            {
                                FlagController.Instance.saveFlag(divFlagNo6, 1);
                                theStr = "Welcome.";
                            }
                            else
                            {
                                theStr = "I want help you, but...I lost my fan.";
                            }   
                        }else{
                            theStr = "I'm a bit tired.";
                        }
                    }else if (FlagController.Instance.flagNo[48]==1 && FlagController.Instance.flagNo[39] == 0){
                        theStr = "Left";
                    }else if (FlagController.Instance.flagNo[39] > 0 && FlagController.Instance.flagNo[46] ==1){
                        theStr = "My back hurts...";
                    }else{
                        theStr = "I want help you, but...I lost my fan.";
                    }
                    break;
                case 11:///サル2（帰る）
                    theStr = "You leaving already?";
                    break;
                case 12:///カエル3（帰る）
                    theStr = "Please come and see us again!";
                    break;
                case 13:///ツル2
                    theStr = "Good luck!";
                    break;
                case 14:///テング(ラスト)
                    theStr = "I believe you can be a great god.";
                    break;
                case 15:///ウシ(目的確認)
                    theStr = "moo";
                    break;
            }
        }
        // Writes the line into the same panel setTalkSprite enabled, using the identical test on
        // _val. For example, id 12 writes textTalkDown and id 5 writes textTalkUp.
        if ((_val == 0) || _val > 10)
        {
            textTalkDown.text = theStr;
        }
        else
        {
            textTalkUp.text = theStr;
        }
    }
}
