/*
 * Runs a room where two items are used and then two overlays are stepped through four states each,
 * held in gimmick flags 41 and 42. StartPlace caches the room's progress from flagNo[placeNo] and
 * draws both overlays. It activates either tap area 4 alone or tap areas 0 to 3, depending on that
 * progress. Tap area 4 takes item 17 or 18 and records which has been used. Areas 0 and 1 step
 * flag 41 up and down, and areas 2 and 3 do the same for flag 42; place28 draws these same flags.
 */
using UnityEngine;

public class place29 : MonoBehaviour
{

    public int placeNo;

    public GameObject placeObjects;//このplaceに含まれるオブジェクトをまとめたもの

    private Sprite roombg;//この部屋の背景画像
    public GameObject background;//この部屋の背景

    public GameObject[] tapAreas;//タップするとイベントが起こるエリア
    public GameObject[] bgDiffs;//背景の差分お検出用にタップで切り替わる背景
    private Sprite[] bgDiffsImg = new Sprite[8];//背景の差分お検出用にタップで切り替わる背景の画像

    public GameObject leftMovePlaceNo;//一個左のplace
    public GameObject centerMovePlaceNo;//下矢印のplace
    public GameObject rightMovePlaceNo;//右のplace

    /// <summary>
    /// Progress copied from flagNo[placeNo] in StartPlace: 0 means no item used, 1 means item 17, 2
    /// means item 18, and 3 means both. gimmick3 updates this copy and saves it.
    /// </summary>
    private int placeFlagNo;

    //まずは初期に非表示にしておく。
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {

        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        //よめきの部屋
        //部屋の背景設定
        roombg = Resources.Load<Sprite>("roomBG/place29/place29");
        background.GetComponent<SpriteRenderer>().sprite = roombg;


        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            string path = "roomBG/place29/place29diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(path);
        }

        //ドアに出すちぇっく

        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[41]];
        bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[42] + 4];


        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // All tap areas are switched off first, so only the set chosen below responds.
        for(int i = 0; i < tapAreas.Length; i++)
        {
            tapAreas[i].SetActive(false);
        }

        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);

        //ドアのチェック
        if (placeFlagNo== 1 || placeFlagNo == 3)
        {
            bgDiffs[0].SetActive(true);
        }

        if (placeFlagNo == 2 || placeFlagNo == 3)
        {
            bgDiffs[1].SetActive(true);
        }

        // While progress is below 3, only area 4 (item use) responds. At 3, the four stepping
        // areas replace it.
        if (placeFlagNo<3)
        {
            tapAreas[4].SetActive(true);
        }else if (placeFlagNo == 3)
        {
            tapAreas[0].SetActive(true);
            tapAreas[1].SetActive(true);
            tapAreas[2].SetActive(true);
            tapAreas[3].SetActive(true);
        }

    }

    //汎用Placeを終わる際に必要なこと。
    public void EndPlace()
    {
        placeObjects.SetActive(false);
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);
        for (int i = 0; i < bgDiffs.Length; i++)
        {
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
        }

        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            Resources.UnloadAsset(bgDiffsImg[i]);
        }

        Resources.UnloadUnusedAssets();


    }

    /// <summary>
    /// Finds the tapped area by name, with the last match winning. An unknown name gives -1 and is
    /// ignored.
    /// </summary>
    public void doGimmick(GameObject _obj)
    {
        int checkObjNo = -1;
        for (int i = 0; i < tapAreas.Length; i += 1)
        {
            if (tapAreas[i].name == _obj.name)
            {
                checkObjNo = i;
            }
        }

        switch (checkObjNo)
        {
            case 0:
                gimmick1(0); break;
            case 1:
                gimmick1(1); break;
            case 2:
                gimmick2(0); break;
            case 3:
                gimmick2(1); break;
            case 4:
                gimmick3(); break;
        }
    }

    /// <summary>
    /// Steps flag 41 up when _val is 0 and down otherwise, clamped to 0..3. For example, 3 stepped
    /// up stays 3: nothing is saved or redrawn, but the sound still plays. A changed value is
    /// saved, then overlay 0 shows bgDiffsImg[value].
    /// </summary>
    private void gimmick1(int _val)
    {
        int gimmickFlag = FlagController.Instance.gimmickFlagNo[41];

        if (_val == 0)
        {
            if (gimmickFlag < 3)
            {
                gimmickFlag += 1;
                FlagController.Instance.saveGimmickFlag(41, gimmickFlag);

                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[gimmickFlag];
            }
        }
        else
        {
            if (gimmickFlag > 0)
            {
                gimmickFlag -= 1;
                FlagController.Instance.saveGimmickFlag(41, gimmickFlag);

                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[gimmickFlag];
            }
        }



        SoundController.Instance.PlaySE("shoulder-touch1");
    }

    /// <summary>
    /// Works like gimmick1 for flag 42 and overlay 1, with images offset by 4. For example, a value
    /// of 1 stepped up to 2 shows bgDiffsImg[6].
    /// </summary>
    private void gimmick2(int _val)
    {
        int gimmickFlag = FlagController.Instance.gimmickFlagNo[42];

        if (_val == 0)
        {
            if (gimmickFlag < 3)
            {
                gimmickFlag += 1;
                FlagController.Instance.saveGimmickFlag(42, gimmickFlag);

                bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[gimmickFlag+4];
            }
        }
        else
        {
            if (gimmickFlag > 0)
            {
                gimmickFlag -= 1;
                FlagController.Instance.saveGimmickFlag(42, gimmickFlag);

                bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[gimmickFlag + 4];
            }
        }



        SoundController.Instance.PlaySE("shoulder-touch1");
    }

    /// <summary>
    /// Acts only while progress is below 3 and item 17 or 18 is selected. Item 17 sets the first
    /// bit (0 -&gt; 1, 2 -&gt; 3) and item 18 sets the second (0 -&gt; 2, 1 -&gt; 3). The item is
    /// used, the progress is saved, and the matching overlay is shown. Reaching 3 swaps tap area 4
    /// for areas 0 to 3 at once, without re-entering the room.
    /// </summary>
    private void gimmick3()
    {
        if (placeFlagNo < 3)
        {
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 17)
            {
                if (placeFlagNo == 2)
                {
                    placeFlagNo = 3;
                }
                else
                {
                    placeFlagNo = 1;
                }
                
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(17);
                SoundController.Instance.PlaySE("shoulder-touch1");

                if (placeFlagNo == 3)
                {
                    tapAreas[4].SetActive(false);
                    tapAreas[0].SetActive(true);
                    tapAreas[1].SetActive(true);
                    tapAreas[2].SetActive(true);
                    tapAreas[3].SetActive(true);
                }
                bgDiffs[0].SetActive(true);
            }
            else if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 18)
            {
                if (placeFlagNo == 1)
                {
                    placeFlagNo = 3;
                }
                else {
                    placeFlagNo = 2;
                }

                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(18);
                SoundController.Instance.PlaySE("shoulder-touch1");

                if (placeFlagNo == 3)
                {
                    tapAreas[4].SetActive(false);
                    tapAreas[0].SetActive(true);
                    tapAreas[1].SetActive(true);
                    tapAreas[2].SetActive(true);
                    tapAreas[3].SetActive(true);
                }
                bgDiffs[1].SetActive(true);
            }
        }
    }


}
