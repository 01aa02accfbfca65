/*
 * Runs a room whose saved flag moves through three states as items are used on its one tap area.
 * StartPlace reads that flag, picks the normal or place33a background, and loads one overlay that
 * it shows only in state 1. gimmick1 advances the state, saves it at once and updates the visuals
 * without leaving the room. EndPlace unloads the background and overlay held at the end of the
 * visit.
 */
using UnityEngine;

/// <summary>
/// s:[33]区画。キッチンのウソ。 
/// </summary>
public class place33 : MonoBehaviour
{
    public int placeNo;

    //部屋のオブジェクト一式（移動時にon/off）
    public GameObject placeObjects;

    /// <summary>
    /// Local copy of flagNo[placeNo], read in StartPlace and written back with saveFlag whenever
    /// gimmick1 advances it from 0 to 1 to 2.
    /// </summary>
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
    private Sprite bgDiffsImg;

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
        if (placeFlagNo > 1)
        {
            // States above 1 use the place33a background, the same one gimmick1 switches to on
            // reaching state 2.
            roombg = Resources.Load<Sprite>("roomBG/place33/place33a");
        }
        else
        {
            roombg = Resources.Load<Sprite>("roomBG/place33/place33");
        }

        background.GetComponent<SpriteRenderer>().sprite = roombg;

        //差分のセットアップ
        bgDiffsImg = Resources.Load<Sprite>("roomBG/place33/place33diff0");

        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;


        placeObjects.SetActive(true);

        //左右移動の場所指定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        tapAreas[0].SetActive(true);

        // The overlay is hidden first and shown again only in state 1, so states 0 and 2 both
        // leave it off.
        bgDiffs[0].SetActive(false);
        if (placeFlagNo == 1)
        {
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


        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(bgDiffsImg);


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
        // Each branch needs both the right state and the right selected item, and a wrong item
        // does nothing. State 0 with item 0 goes to 1; state 1 with item 16 goes to 2.
        if (placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 0)
        {
            //フラグ0で食材を使用
            placeFlagNo = 1;
            // saveFlag stores the new state so that StartPlace restores it on later visits.
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(0);
            SoundController.Instance.PlaySE("shoulder-touch1");

            bgDiffs[0].SetActive(true);
        }
        else if (placeFlagNo == 1 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 16)
        {
            //フラグ1で蛍光灯
            placeFlagNo = 2;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(16);
            SoundController.Instance.PlaySE("shoulder-touch1");

            bgDiffs[0].SetActive(false);

            // Swaps the background mid-visit. EndPlace then unloads whichever sprite roombg holds
            // last.
            roombg = Resources.Load<Sprite>("roomBG/place33/place33a");
            background.GetComponent<SpriteRenderer>().sprite = roombg;
        }
        else if (placeFlagNo == 2)
        {
            //フラグ2で秤
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 10)
            {
                // State 2 leaves the flag unchanged, so this exchange of item 10 for item 19, or
                // item 11 for item 20, runs on each matching tap.
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(10);
                SoundController.Instance.PlaySE("shoulder-touch1");
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(19);
            }
            else if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 11)
            {
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(11);
                SoundController.Instance.PlaySE("shoulder-touch1");
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(20);
            }
        }
    }
}
