/*
 * Runs one room of the scene. StartPlace picks a background and eight overlay sprites from saved
 * flags, shows the room and points the shared move buttons at its neighbours. EndPlace hides the
 * room and unloads everything StartPlace loaded, so the two calls bracket each visit. doGimmick
 * turns a tap on one of seven areas into a move to another place. Flags are read only when
 * StartPlace runs, so later flag changes appear on the next visit.
 */
using UnityEngine;

/// <summary>
/// s:[3]区画。 
/// </summary>
public class place3 : MonoBehaviour
{
    public int placeNo;

    //部屋のオブジェクト一式（移動時にon/off）
    public GameObject placeObjects;

    //左右移動用
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    //背景
    private Sprite roombg;
    public GameObject background;

    //タップエリア
    public GameObject[] tapAreas;

    //差分
    public GameObject[] bgDiffs;
    /// <summary>
    /// Holds the 17 overlay sprites place3diff0 to place3diff16, loaded by index in StartPlace. The
    /// flag checks below pick from this array by fixed index.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[17];

    //場所の初期化
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    //場所のセットアップ
    public void StartPlace()
    {
        //背景のセットアップ
        roombg = Resources.Load<Sprite>("roomBG/place3/place3");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        //差分のセットアップ
        for (int bgCount = 0; bgCount < bgDiffsImg.Length; bgCount++)
        {
            // Builds each path from the loop counter, so index 5 loads roomBG/place3/place3diff5.
            // The array length decides how many files are expected.
            string diffName = "roomBG/place3/place3diff" + bgCount;
            bgDiffsImg[bgCount] = Resources.Load<Sprite>(diffName);
        }

        // Each block below sets one overlay's sprite from flag values, and a null sprite leaves
        // that overlay active but drawing nothing. Here flagNo[8] at 0 gives image 0, at 1 gives
        // image 1, and any other value clears the sprite.
        if (FlagController.Instance.flagNo[8] == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
        }
        else if (FlagController.Instance.flagNo[8] == 1)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
        }
        else
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        }

        // flagNo[35] at 1 wins over flagNo[36]: with both at 1 the third branch runs and image 4
        // is shown. Any other pair, such as 35 at 2, clears the sprite. flagNo[36] is also what
        // place35 checks before opening place 36.
        if (FlagController.Instance.flagNo[36] == 0 && FlagController.Instance.flagNo[35] == 0)
        {
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
        }
        else if (FlagController.Instance.flagNo[36] == 1 && FlagController.Instance.flagNo[35] == 0)
        {
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
        }
        else if (FlagController.Instance.flagNo[35] == 1)
        {
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
        }
        else
        {
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
        }

        // flagNo[39] only matters once flagNo[34] is non-zero, and place34 moves it on to 2, which
        // clears this overlay. A value outside 0 to 2 runs no branch and leaves the sprite as it
        // was.
        if (FlagController.Instance.flagNo[34] == 0)
        {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
        }
        else if (FlagController.Instance.flagNo[39] == 0)
        {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
        }
        else if (FlagController.Instance.flagNo[39] == 1)
        {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
        }
        else if (FlagController.Instance.flagNo[39] == 2)
        {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = null;
        }

        // flagNo[33] at 0, or at any value above 2, assigns nothing, so the overlay keeps its
        // current sprite.
        if (FlagController.Instance.flagNo[33] == 1)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[8];
        }
        else if (FlagController.Instance.flagNo[33] == 2)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[9];
        }

        // The three gimmickFlagNo blocks share one pattern: 0 and 2 show different images, 1 shows
        // nothing, and any other value leaves the sprite unchanged.
        if (FlagController.Instance.gimmickFlagNo[27] == 0)
        {
            bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[10];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 1)
        {
            bgDiffs[4].GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 2)
        {
            bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[11];
        }


        if (FlagController.Instance.gimmickFlagNo[28] == 0)
        {
            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[12];
        }
        else if (FlagController.Instance.gimmickFlagNo[28] == 1)
        {
            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (FlagController.Instance.gimmickFlagNo[28] == 2)
        {
            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[13];
        }

        if (FlagController.Instance.gimmickFlagNo[29] == 0)
        {
            //TOMIに行く前
            bgDiffs[6].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[14];
        }
        else if (FlagController.Instance.gimmickFlagNo[29] == 1)
        {
            //TOMIに行ってベッドイン
            bgDiffs[6].GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (FlagController.Instance.gimmickFlagNo[29] == 2)
        {
            //TOMI置きてる
            bgDiffs[6].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[15];
        }


        if(FlagController.Instance.flagNo[29] == 0)
        {
            bgDiffs[7].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[16];
        }
        else
        {
            bgDiffs[7].GetComponent<SpriteRenderer>().sprite = null;
        }



        placeObjects.SetActive(true);

        //左右移動の場所指定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        //差分
        for (int tapCount = 0; tapCount < bgDiffs.Length; tapCount++)
        {
            // Every overlay and tap area is switched on at each visit, whatever its sprite. Which
            // taps do anything is decided in doGimmick.
            bgDiffs[tapCount].SetActive(true);
        }

        //タップエリア
        for (int tapCount = 0; tapCount < tapAreas.Length; tapCount++)
        {
            tapAreas[tapCount].SetActive(true);
        }
    }


    //場所の終了
    public void EndPlace()
    {
        placeObjects.SetActive(false);


        //背景のアンロード
        background.GetComponent<SpriteRenderer>().sprite = null;
        // The renderer is cleared first so that nothing still points at the sprite being unloaded.
        Resources.UnloadAsset(roombg);

        // Every overlay renderer is cleared before the loop below unloads all 17 sprites,
        // including ones no overlay used this visit.
        for (int diffCount = 0; diffCount < bgDiffs.Length; diffCount++)
        {
            bgDiffs[diffCount].GetComponent<SpriteRenderer>().sprite = null;
        }


        //差分のアンロード
        for (int bgCount = 0; bgCount < bgDiffsImg.Length; bgCount++)
        {
            Resources.UnloadAsset(bgDiffsImg[bgCount]);
        }

        //不要アセットの遊びを削除
        Resources.UnloadUnusedAssets();
    }


    //ギミックの種類分け振り分け
    public void doGimmick(GameObject _obj)
    {
        //順番を取得　0なら0番のギミックを実行
        int checkObjNo = -1;
        // The tapped object is matched by name, not by reference. There is no break, so if names
        // repeat, the last matching index wins. With no match the index stays -1 and the switch
        // does nothing.
        for (int i = 0; i < tapAreas.Length; i++)
        {
            if (tapAreas[i].name == _obj.name) checkObjNo = i;
        }
        // Indexes 0 to 6 map onto gimmick1 to gimmick7, so the order of tapAreas in the scene
        // decides where each tap leads.
        switch (checkObjNo)
        {
            case 0:
                gimmick1();
                break;
            case 1:
                gimmick2();
                break;
            case 2:
                gimmick3();
                break;
            case 3:
                gimmick4();
                break;
            case 4:
                gimmick5();
                break;
            case 5:
                gimmick6();
                break;
            case 6:
                gimmick7();
                break;
            default:

                break;
        }
    }

    //ギミックごとの処理
    private void gimmick1()
    {
        //s:玄関
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(26);
    }


    //s:キッチン
    private void gimmick2()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(28);
    }

    //ギミック3はキッチンのニュートンのかさ買った後からの置き
    private void gimmick3()
    {
        // Goes to place 34 while flagNo[34] is 0, and again once flagNo[39] is above 0. It goes to
        // place 39 only when flagNo[34] is non-zero and flagNo[39] is 0, the same state in which
        // bgDiffs[2] shows image 6.
        if (FlagController.Instance.flagNo[34] == 0 ||
            FlagController.Instance.flagNo[39] > 0)
        {
            //商店で宿題してる場合は見せない
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(34);
        }
        else
        {
            //ニュートンのかさ買った後
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(39);
        }
    }

    //キッチンのウソ
    private void gimmick4()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(33);
    }

    //キッチンのインスタント食品
    private void gimmick5()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(35);
    }

    //キッチンのフライパン
    private void gimmick6()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(45);
    }

    //s:居間
    private void gimmick7()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(4);
    }
}
