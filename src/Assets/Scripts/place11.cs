/*
 * Handles a location with one overlay and one tap area, both visible only while this location's
 * flag is 0. Tapping the area calls ItemController.itemGet(0). When that returns true, the flag is
 * saved as 1 and both are hidden. StartPlace then keeps them hidden on every later visit.
 */
using UnityEngine;
using UnityEngine.UI;

public class place11 : MonoBehaviour
{
    // この場所番号
    public int placeNo;
    // 場所内のオブジェクト
    public GameObject placeObjects;

    // 場所の背景
    private Sprite roombg;
    public GameObject background;
    // 背景の違い
    private Sprite bgDiffsImg;
    // タップエリア
    public GameObject[] tapAreas;
    // 背景の違い　
    public GameObject[] bgDiffs;

    // 移動先場所番号
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    // 場所の進行フラグを受け取る
    int placeFlagNo;

    /// <summary>
    /// Hides the location until StartPlace runs.
    /// </summary>
    public void InitialSetup() {
        placeObjects.SetActive(false);
    }

    /// <summary>
    /// The overlay sprite is loaded whatever the flag says, and EndPlace unloads it the same way.
    /// </summary>
    public void StartPlace() {
        // 場所進行フラグ取得
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        // 場所の背景
        roombg = Resources.Load<Sprite>("roomBG/place11/place11");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        // 背景差分
        bgDiffsImg = Resources.Load<Sprite>("roomBG/place11/place11diff0");
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;

        // 場所オブジェクト表示
        placeObjects.SetActive(true);

        // 移動ボタンの画像(移動先場所番号)を設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // 背景差分
        tapAreas[0].SetActive(false);
        // Both start hidden so a revisit does not carry over the previous state; only flag 0 turns
        // them back on.
        bgDiffs[0].SetActive(false);

        if (placeFlagNo == 0) {
            // タップエリア表示
            tapAreas[0].SetActive(true);

            // 背景差分表示
            bgDiffs[0].SetActive(true);
        }  
    }


     public void EndPlace() {

        placeObjects.SetActive(false);

        // 場所の背景
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);

        // 背景差分
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(bgDiffsImg);

        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// Only index 0 has a handler; any other match, or -1 for no match, does nothing.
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
            default:
                break;
        }
    }


    /// <summary>
    /// The flag check comes first, so once the flag is 1, itemGet(0) is not called again.
    /// </summary>
    private void gimmick1() {
        // ギミック動作

        if (placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(0)) {

            // 開封フラグを立てる
            placeFlagNo = 1;
            // Persisting 1 here is what makes StartPlace leave the overlay and tap area hidden
            // next time.
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);

            // 背景差分非表示
            bgDiffs[0].SetActive(false);

            // タップエリア非表示
            tapAreas[0].SetActive(false);
        }
    }
}
