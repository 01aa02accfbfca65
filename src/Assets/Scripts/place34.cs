/*
 * Runs a room with two tap areas, driven by its own saved flag and flagNo[39]. StartPlace loads
 * three overlays into bgDiffs by index. While the flag is 0 it shows the first tap area and
 * overlay 0; when the flag is above 0 and flagNo[39] is 1 it shows the second tap area and overlay
 * 2. gimmick1 uses item 14 to set the flag, shows overlay 1 and moves to place 39 half a second
 * later through a coroutine. gimmick2 takes item 15 and sets flagNo[39] to 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// s:[34]区画。 
/// </summary>
public class place34 : MonoBehaviour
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
    /// Filled in StartPlace and unloaded in EndPlace by the same index as bgDiffs, so bgDiffs is
    /// expected to hold exactly three objects.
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
        roombg = Resources.Load<Sprite>("roomBG/place34/place34");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        //差分のセットアップ
        for (int bgCount = 0; bgCount < bgDiffsImg.Length; bgCount++)
        {
            string diffName = "roomBG/place34/place34diff" + bgCount;
            bgDiffsImg[bgCount] = Resources.Load<Sprite>(diffName);
            bgDiffs[bgCount].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[bgCount];
        }

        placeObjects.SetActive(true);

        //左右移動の場所指定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // Every tap area and overlay starts hidden. The flag checks below turn on only the ones
        // that apply, and overlay 1 is shown only by gimmick1.
        tapAreas[0].SetActive(false);
        tapAreas[1].SetActive(false);

        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);
        bgDiffs[2].SetActive(false);

        if (placeFlagNo == 0)
        {
            tapAreas[0].SetActive(true);
            bgDiffs[0].SetActive(true);
        }

        // With the flag above 0 and flagNo[39] at 0 or 2, nothing in this room is tappable.
        if (placeFlagNo > 0 && FlagController.Instance.flagNo[39] == 1)
        {
            tapAreas[1].SetActive(true);
            bgDiffs[2].SetActive(true);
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

            case 1:
                gimmick2();
                break;

            default:

                break;
        }
    }

    //ギミックごとの処理
    private void gimmick1()
    {
        if(placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 14)
        {
            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);

            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(14);
            SoundController.Instance.PlaySE("shoulder-touch1");

            tapAreas[0].SetActive(false);
            bgDiffs[1].SetActive(true);
            // The coroutine is started by its name as a string, so renaming CloseNewtonsCap would
            // break this call without a compile error.
            StartCoroutine("CloseNewtonsCap");
        }
    }


    private IEnumerator CloseNewtonsCap()
    {
        // The half-second wait keeps overlay 1 on screen before the move to place 39.
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(39);
    }


    private void gimmick2()
    {
        // Because && short-circuits, itemGet runs only when flagNo[39] is 1. If itemGet returns
        // false, the flag and visuals stay as they are and the tap can be repeated.
        if(FlagController.Instance.flagNo[39] == 1 &&
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(15)
            )
        {
            // Setting flagNo[39] to 2 also clears the matching overlay in place3 and makes
            // place3's gimmick3 lead to place 34 instead of place 39.
            FlagController.Instance.saveFlag(39, 2);
            bgDiffs[2].SetActive(false);
            tapAreas[1].SetActive(false);
        }
    }
}
