/*
 * Shows a four-way choice. Each of four tap areas sets this location's flag to a value from 0 to
 * 3, saves it, plays the go-piece1 sound and switches eight overlay objects to the pattern for
 * that value. StartPlace loads the eight overlay sprites straight into their bgDiffs slots, then
 * applies the pattern for the stored flag, so entering the location shows the last choice. The
 * pattern table is written out in both StartPlace and gimmick1, and the two copies must stay
 * identical for a revisit to match the tap that saved it.
 */
using UnityEngine;

public class place13 : MonoBehaviour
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
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    // 場所の進行フラグを受け取る
    int placeFlagNo;

    public void InitialSetup() {
        placeObjects.SetActive(false);
    }

    /// <summary>
    /// The stored flag decides which overlay pattern is shown on entry.
    /// </summary>
    public void StartPlace() {
        // 場所進行フラグ取得
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        // 場所の背景
        roombg = Resources.Load<Sprite>("roomBG/place13/place13");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        // 背景差分
        for (int i = 0; i < bgDiffsImg.Length; i++) {
            string imgPath = "roomBG/place13/place13diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(imgPath);
            // Sprites are fixed once here; after this, only SetActive decides which overlays are
            // visible.
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
        }

        // 場所オブジェクト表示
        placeObjects.SetActive(true);

        // 移動ボタンの画像(移動先場所番号)を設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // タップエリア表示
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);
        tapAreas[3].SetActive(true);

        // 背景差分 初期化
        for (int i = 0; i < bgDiffs.Length; i++) {
            // Everything is hidden first, so a flag outside 0 to 3 matches no case and leaves all
            // eight hidden.
            bgDiffs[i].SetActive(false);
        }

        // 背景差分 表示
        switch (placeFlagNo) {
            // Each value shows exactly four overlays: 0 gives 2, 5, 6 and 7; 1 gives 1, 4, 6 and
            // 7; 2 gives 3, 4, 5 and 7; 3 gives 0, 4, 5 and 6.
            case 0:
                bgDiffs[0].SetActive(false);
                bgDiffs[1].SetActive(false);
                bgDiffs[2].SetActive(true);
                bgDiffs[3].SetActive(false);
                bgDiffs[4].SetActive(false);
                bgDiffs[5].SetActive(true);
                bgDiffs[6].SetActive(true);
                bgDiffs[7].SetActive(true);
                break;
            case 1:
                bgDiffs[0].SetActive(false);
                bgDiffs[1].SetActive(true);
                bgDiffs[2].SetActive(false);
                bgDiffs[3].SetActive(false);
                bgDiffs[4].SetActive(true);
                bgDiffs[5].SetActive(false);
                bgDiffs[6].SetActive(true);
                bgDiffs[7].SetActive(true);
                break;
            case 2:
                bgDiffs[0].SetActive(false);
                bgDiffs[1].SetActive(false);
                bgDiffs[2].SetActive(false);
                bgDiffs[3].SetActive(true);
                bgDiffs[4].SetActive(true);
                bgDiffs[5].SetActive(true);
                bgDiffs[6].SetActive(false);
                bgDiffs[7].SetActive(true);
                break;
            case 3:
                bgDiffs[0].SetActive(true);
                bgDiffs[1].SetActive(false);
                bgDiffs[2].SetActive(false);
                bgDiffs[3].SetActive(false);
                bgDiffs[4].SetActive(true);
                bgDiffs[5].SetActive(true);
                bgDiffs[6].SetActive(true);
                bgDiffs[7].SetActive(false);
                break;
        }
    }


     /// <summary>
     /// Indexes bgDiffsImg with the bound of bgDiffs, so bgDiffs must not have more than eight
     /// entries.
     /// </summary>
     public void EndPlace() {

        placeObjects.SetActive(false);

        // 場所の背景
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);

        // 背景差分
        for (int i = 0; i < bgDiffs.Length; i++) {
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
            Resources.UnloadAsset(bgDiffsImg[i]);
        }

        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// Tap area i passes value i, so the order of tapAreas fixes which pattern each area selects.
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
                gimmick1(0);
                break;
            case 1:
                gimmick1(1);
                break;
            case 2:
                gimmick1(2);
                break;
            case 3:
                gimmick1(3);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Every tap saves the flag and plays the sound, even when the value equals the current one.
    /// </summary>
    private void gimmick1(int _val) {
        // ギミック動作
        placeFlagNo = _val;
        FlagController.Instance.saveFlag(placeNo, placeFlagNo);

        SoundController.Instance.PlaySE("go-piece1");

        // Overlays are not hidden first here, but each case sets all eight, so the result matches
        // StartPlace for values 0 to 3.
        switch (placeFlagNo) {
            case 0:
                bgDiffs[0].SetActive(false);
                bgDiffs[1].SetActive(false);
                bgDiffs[2].SetActive(true);
                bgDiffs[3].SetActive(false);
                bgDiffs[4].SetActive(false);
                bgDiffs[5].SetActive(true);
                bgDiffs[6].SetActive(true);
                bgDiffs[7].SetActive(true);
                break;
            case 1:
                bgDiffs[0].SetActive(false);
                bgDiffs[1].SetActive(true);
                bgDiffs[2].SetActive(false);
                bgDiffs[3].SetActive(false);
                bgDiffs[4].SetActive(true);
                bgDiffs[5].SetActive(false);
                bgDiffs[6].SetActive(true);
                bgDiffs[7].SetActive(true);
                break;
            case 2:
                bgDiffs[0].SetActive(false);
                bgDiffs[1].SetActive(false);
                bgDiffs[2].SetActive(false);
                bgDiffs[3].SetActive(true);
                bgDiffs[4].SetActive(true);
                bgDiffs[5].SetActive(true);
                bgDiffs[6].SetActive(false);
                bgDiffs[7].SetActive(true);
                break;
            case 3:
                bgDiffs[0].SetActive(true);
                bgDiffs[1].SetActive(false);
                bgDiffs[2].SetActive(false);
                bgDiffs[3].SetActive(false);
                bgDiffs[4].SetActive(true);
                bgDiffs[5].SetActive(true);
                bgDiffs[6].SetActive(true);
                bgDiffs[7].SetActive(false);
                break;
        }
    }
}
