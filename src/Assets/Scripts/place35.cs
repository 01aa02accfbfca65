/*
 * Runs a room with one overlay and one tap area, whose look follows flagNo[36] and the room's own
 * saved flag. StartPlace loads three overlay images and picks one of them, or none, from those
 * flags. It shows the overlay and tap area while the room flag is below 2. gimmick1 moves to place
 * 36 while flagNo[36] is 0. Once flagNo[36] is 1, successive taps give item 10 and then item 11,
 * advancing and saving the room flag each time.
 */
using UnityEngine;

/// <summary>
/// s:[35]区画。 
/// </summary>
public class place35 : MonoBehaviour
{
    public int placeNo;

    //部屋のオブジェクト一式（移動時にon/off）
    public GameObject placeObjects;

    private int placeFlagNo; //区画のフラグ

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
    /// EndPlace indexes this array with the same counter as bgDiffs, so bgDiffs should have no more
    /// than three entries.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[3];

    //場所の初期化
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    //場所のセットアップ
    public void StartPlace()
    {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        //背景のセットアップ
        roombg = Resources.Load<Sprite>("roomBG/place35/place35");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        //差分のセットアップ
        for (int bgCount = 0; bgCount < bgDiffsImg.Length; bgCount++)
        {
            string diffName = "roomBG/place35/place35diff" + bgCount;
            bgDiffsImg[bgCount] = Resources.Load<Sprite>(diffName);
        }

        // flagNo[36] at 0 gives image 0 whatever the room flag. flagNo[36] at 1 with room flag 0
        // gives image 1. Room flag 1 gives image 2 once flagNo[36] is non-zero, and room flag 2
        // clears the sprite. Other combinations, such as flagNo[36] at 2 with room flag 0, assign
        // nothing.
        if (FlagController.Instance.flagNo[36] == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
        }
        else if (FlagController.Instance.flagNo[36] == 1 && placeFlagNo == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
        }
        else if (placeFlagNo == 1)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
        }
        else if (placeFlagNo == 2)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        }

        placeObjects.SetActive(true);

        //左右移動の場所指定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        bgDiffs[0].SetActive(false);
        tapAreas[0].SetActive(false);
        // From state 2 on, neither the overlay nor the tap area is shown, so the room has nothing
        // left to tap.
        if (placeFlagNo < 2)
        {
            tapAreas[0].SetActive(true);
            bgDiffs[0].SetActive(true);
        }
    }


    //場所の終了
    public void EndPlace()
    {
        placeObjects.SetActive(false);

        //背景のアンロード
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);

        for (int diffCount = 0; diffCount < bgDiffs.Length; diffCount++)
        {
            bgDiffs[diffCount].GetComponent<SpriteRenderer>().sprite = null;
            Resources.UnloadAsset(bgDiffsImg[diffCount]);
        }

        //不要アセットの遊びを削除
        Resources.UnloadUnusedAssets();
    }


    //ギミックの種類分け振り分け
    public void doGimmick(GameObject _obj)
    {
        //順番を取得　0なら0番のギミックを実行
        int checkObjNo = -1;
        for (int i = 0; i < tapAreas.Length; i++)
        {
            if (tapAreas[i].name == _obj.name) checkObjNo = i;
        }

        switch (checkObjNo)
        {
            case 0:
                gimmick1();
                break;
            default:

                break;
        }
    }

    //ギミックごとの処理
    private void gimmick1()
    {
        if (FlagController.Instance.flagNo[36] == 0)
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(36);
        }
        else if (FlagController.Instance.flagNo[36] == 1)
        {
            // Each item is granted only if itemGet returns true. On false the state stays, so the
            // same tap can be tried again.
            if (placeFlagNo == 0)
            {

                if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(10))
                {
                    placeFlagNo = 1;
                    FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                    // Switches the overlay at once to the image StartPlace would pick for state 1.
                    bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
                }
            }
            else if (placeFlagNo == 1)
            {
                if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(11))
                {
                    placeFlagNo = 2;
                    FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                    // Hides the overlay but leaves the tap area active until the next visit.
                    // Further taps in state 2 match no branch.
                    bgDiffs[0].SetActive(false);
                }
            }
        }
    }
}
