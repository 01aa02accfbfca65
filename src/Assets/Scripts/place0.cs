/*
 * Runs one location of the game. StartPlace reads progress flags from FlagController.Instance,
 * loads a background and eight variant sprites from Resources, and picks what each bgDiffs slot
 * shows. It then enables the location's objects and tap areas and hands the three neighbour
 * targets to the MoveBtn object. doGimmick maps a tapped object to a tap-area index by name and
 * runs the matching handler. A handler either asks GamesceneController to move to another place or
 * advances this location's own flag. EndPlace clears the sprites and unloads what StartPlace
 * loaded, so the two are called as a pair, with InitialSetup hiding everything beforehand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class place0 : MonoBehaviour
{
    // この場所番号
    public int placeNo;
    // 場所内のオブジェクト
    public GameObject placeObjects;

    // 場所の背景
    private Sprite roombg;
    public GameObject background;
    // タップエリア
    public GameObject[] tapAreas;
    // 背景の違い　
    public GameObject[] bgDiffs;
    // 背景の違い　
    private Sprite[] bgDiffsImg = new Sprite[8];

    // 移動先番号
    public GameObject leftMovePlace;
    public GameObject centerMovePlace;
    public GameObject rightMovePlace;

    // コメント
    public CommentController comController;

    // 場所の進行フラグを受け取る
    int placeFlagNo;

    /// <summary>
    /// Hides the whole location until StartPlace turns it back on.
    /// </summary>
    public void InitialSetup() {
        placeObjects.SetActive(false);
    }

    /// <summary>
    /// Every visual choice below reads FlagController.Instance.flagNo, so the flags must be set
    /// before this runs. flagNo[placeNo] is this location's own progress, which gimmick1 moves from
    /// 0 to 1 to 2.
    /// </summary>
    public void StartPlace() {
        // 場所進行フラグ取得
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        // 場所の背景
        roombg = Resources.Load<Sprite>("roomBG/place0/place0");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        // 背景差分
        for(int i=0; i<bgDiffsImg.Length; i++) {
            // The loop bound is the array length of 8, so the paths run from place0diff0 to
            // place0diff7.
            string imgPath = "roomBG/place0/place0diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(imgPath);
        }

        // 汚い黄色ペン
        if (FlagController.Instance.flagNo[15] == 0) {
            // A flag of 0 shows the sprite; any other value clears it.
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
        } else {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        }
        // ますてゃーきー
        if (FlagController.Instance.flagNo[5] == 0) {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
        } else {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = null;
        }
        // ますてゃーかーど
        if (FlagController.Instance.flagNo[6] == 0) {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
        } else {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = null;
        }
        // ドア
        if(FlagController.Instance.flagNo[8] == 0) {
            // Flag 8 has three states: 0 shows image 4, 1 shows image 5, and anything else hides
            // the sprite.
            bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
        } else if(FlagController.Instance.flagNo[8] == 1) {
            bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
        } else {
            bgDiffs[4].GetComponent<SpriteRenderer>().sprite = null;
        }
        // 倒れたほうき
        if (placeFlagNo == 0 && FlagController.Instance.flagNo[46] == 1) {
            // Matches gimmick1. This location's flag at 0 with flag 46 at 1 shows image 6, and the
            // flag at 1 shows image 7. The flag at 2, or at 0 while flag 46 is still 0, shows
            // nothing.
            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
        } else if(placeFlagNo == 1) {
            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
        } else {
            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = null;
        }

        // 場所オブジェクト表示
        placeObjects.SetActive(true);

        // 移動ボタンの画像(移動先場所番号)を設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlace);
        // GameObject.Find searches by name on each call, so an object named MoveBtn must exist in
        // the loaded scene.
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlace);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlace);

        // タップエリア表示
        tapAreas[0].SetActive(true);
        // Indices 0 to 5 are used directly, so tapAreas needs at least six entries. These are the
        // same six that doGimmick routes.
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);
        tapAreas[3].SetActive(true);
        tapAreas[4].SetActive(true);
        tapAreas[5].SetActive(true);

        // 背景差分表示
        bgDiffs[0].SetActive(true);
        // bgDiffs likewise needs at least six entries.
        bgDiffs[1].SetActive(true);
        bgDiffs[2].SetActive(true);
        bgDiffs[3].SetActive(true);
        bgDiffs[4].SetActive(true);
        bgDiffs[5].SetActive(true);
    }

     public void EndPlace() {

        placeObjects.SetActive(false);

        // 場所の背景
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);

        // 背景差分
        for (int i = 0; i < bgDiffs.Length; i++) {
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
        }
        // Unloads all eight loaded images, including any that no slot was showing.
        for (int i = 0; i < bgDiffsImg.Length; i++) {
            Resources.UnloadAsset(bgDiffsImg[i]);
        }

        // Sweeps anything else left unreferenced after the explicit unloads above.
        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// Compares names, not references. If names repeat, the last matching index wins. With no
    /// match, checkObjNo stays -1, falls to default and nothing happens.
    /// </summary>
    public void doGimmick(GameObject _obj) {
        // タップエリアの配列番号を取得
        int checkObjNo = -1;
        for (int i = 0; i < tapAreas.Length; i++) {
            if (tapAreas[i].name == _obj.name) {
                checkObjNo = i;
            }
        }

        // タップエリアに応じてメソッドを振り分ける
        switch (checkObjNo) {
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
            default:
                break;
        }
    }


    /// <summary>
    /// The branches are tried in order. While flag 38 is 0 it calls MovePlace(38). Once flag 38 is
    /// 1 but flag 46 is 0, it calls MovePlace(46). After that, a tap with this location's flag at 0
    /// raises the flag to 1 and shows image 7. A further tap sets the flag to 2 and ends the game.
    /// </summary>
    private void gimmick1() {
        // ギミック動作
        if(FlagController.Instance.flagNo[38] == 0) {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(38);
        }else if(FlagController.Instance.flagNo[38] == 1 && FlagController.Instance.flagNo[46] == 0) {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(46);
        }else if(placeFlagNo == 0 && FlagController.Instance.flagNo[46] == 1) {
            placeFlagNo = 1;
            // Saving the flag makes StartPlace choose image 7 on the next visit.
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);

            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
        }else if(placeFlagNo == 1) {
            placeFlagNo = 2;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);

            // All PlayerPrefs keys are deleted before the gameClear scene loads.
            PlayerPrefs.DeleteAll();
            SceneManager.LoadScene("gameClear");
        }
    }


    /// <summary>
    /// This handler and the ones below each just forward a fixed destination number to MovePlace.
    /// </summary>
    private void gimmick2() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(37);
    }


    private void gimmick3() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(4);
    }


    private void gimmick4() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(44);
    }


    private void gimmick5() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(12);
    }


    private void gimmick6() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(15);
    }
}
