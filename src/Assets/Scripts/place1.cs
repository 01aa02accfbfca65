/*
 * Same lifecycle as the other place scripts. StartPlace loads a background and seven variant
 * sprites, then uses gimmickFlagNo entries 6 and 8 and flagNo entries 15, 17 and 18 to choose what
 * four bgDiffs slots show. It then enables the objects, seven tap areas and the MoveBtn targets.
 * Unlike place0, this class keeps no progress flag of its own, and every tap handler only asks
 * GamesceneController to move to a fixed destination. EndPlace clears and unloads what StartPlace
 * loaded.
 */
using UnityEngine;

public class place1 : MonoBehaviour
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
    private Sprite[] bgDiffsImg = new Sprite[7];

    // 移動先場所番号
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;


    /// <summary>
    /// Hides the location until StartPlace runs.
    /// </summary>
    public void InitialSetup() {
        placeObjects.SetActive(false);
    }


    /// <summary>
    /// Reads both gimmickFlagNo and flagNo on FlagController.Instance, so that object must exist
    /// before the location starts.
    /// </summary>
    public void StartPlace() {
        // 場所の背景
        roombg = Resources.Load<Sprite>("roomBG/place1/place1");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        // 背景差分
        for (int i = 0; i < bgDiffsImg.Length; i++) {
            // Paths run from place1diff0 to place1diff6, bounded by the array length.
            string imgPath = "roomBG/place1/place1diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(imgPath);
        }

        // しみ
        switch (FlagController.Instance.gimmickFlagNo[6]) {
            case 0:
                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
                break;
            case 1:
                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
                break;
            case 2:
                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
                break;
        }

        // 茶色い箱
        switch (FlagController.Instance.gimmickFlagNo[8]) {
            case 0:
                bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
                break;
            case 1:
                bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
                break;
            case 2:
                bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
                break;
        }

        // 電気
        if (FlagController.Instance.flagNo[17] == 0) {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
        } else if(FlagController.Instance.flagNo[18] == 0) {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
        } else {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = null;
        }

        // 最終日報
        if (FlagController.Instance.flagNo[15] == 0) {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
        } else {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = null;
        }


        // 場所オブジェクト表示
        placeObjects.SetActive(true);

        // 移動ボタンの画像(移動先場所番号)を設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // タップエリア表示
        tapAreas[0].SetActive(true);
        // Seven tap areas, indices 0 to 6, matching the seven cases in doGimmick.
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);
        tapAreas[3].SetActive(true);
        tapAreas[4].SetActive(true);
        tapAreas[5].SetActive(true);
        tapAreas[6].SetActive(true);

        // 背景差分表示
        bgDiffs[0].SetActive(true);
        // Only four bgDiffs slots are used in this location.
        bgDiffs[1].SetActive(true);
        bgDiffs[2].SetActive(true);
        bgDiffs[3].SetActive(true);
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
        for (int i = 0; i < bgDiffsImg.Length; i++) {
            // Unloads all seven images, whichever ones were shown.
            Resources.UnloadAsset(bgDiffsImg[i]);
        }

        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// Finds the tapped area by name; the last matching index wins, and no match leaves -1, which
    /// does nothing.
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
            case 6:
                gimmick7();
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// The seven handlers pass 11, 12, 16, 17, 44, 15 and 20 to MovePlace, in tap-area order.
    /// </summary>
    private void gimmick1() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(11);
    }


    private void gimmick2() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(12);
    }


    private void gimmick3() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(16);
    }


    private void gimmick4() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(17);
    }


    private void gimmick5() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(44);
    }


    private void gimmick6() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(15);
    }


    private void gimmick7() {
        // ギミック動作
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(20);
    }
}
