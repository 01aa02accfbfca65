/*
 * Runs one room with three tappable parts whose states live in the shared gimmick flags 27, 28 and
 * 29. StartPlace loads the background and ten overlay sprites from Resources. It draws overlays 0
 * to 2 from those flags and overlay 3 from their combination, then shows the room and gives the
 * MoveBtn controller its neighbour rooms. Taps arrive at doGimmick: the first three areas cycle
 * one flag each, and the fourth moves to place 27. EndPlace releases what StartPlace loaded, and
 * InitialSetup hides the room before its first StartPlace.
 */
using UnityEngine;

public class place26 : MonoBehaviour
{

    public int placeNo;

    public GameObject placeObjects;//このplaceに含まれるオブジェクトをまとめたもの

    private Sprite roombg;//この部屋の背景画像
    public GameObject background;//この部屋の背景

    public GameObject[] tapAreas;//タップするとイベントが起こるエリア
    public GameObject[] bgDiffs;//背景の差分お検出用にタップで切り替わる背景
    /// <summary>
    /// Ten sprites, place26diff0 to place26diff9. Pairs 0-1, 2-3 and 4-5 belong to overlays 0, 1
    /// and 2, and 6 to 9 are the combination pictures for overlay 3.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[10];//背景の差分お検出用にタップで切り替わる背景の画像

    public GameObject leftMovePlaceNo;//一個左のplace
    public GameObject centerMovePlaceNo;//下矢印のplace
    public GameObject rightMovePlaceNo;//右のplace

    //まずは初期に非表示にしておく。
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        //たかしは温室
        //部屋の背景設定
        roombg = Resources.Load<Sprite>("roomBG/place26/place26");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        for (int i = 0; i< bgDiffsImg.Length; i++)
        {
            string path = "roomBG/place26/place26diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(path);
        }

        // Each of flags 27 to 29 drives one overlay. State 0 shows the first image of its pair,
        // state 1 shows nothing, and state 2 shows the second; for example, flag 28 at 2 puts
        // bgDiffsImg[3] on bgDiffs[1]. A value outside 0 to 2 leaves the sprite as it was.
        if (FlagController.Instance.gimmickFlagNo[27] == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
        }else if (FlagController.Instance.gimmickFlagNo[27] == 1)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        }else if (FlagController.Instance.gimmickFlagNo[27] == 2)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
        }


        if (FlagController.Instance.gimmickFlagNo[28] == 0)
        {
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
        }
        else if (FlagController.Instance.gimmickFlagNo[28] == 1)
        {
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (FlagController.Instance.gimmickFlagNo[28] == 2)
        {
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
        }


        if (FlagController.Instance.gimmickFlagNo[29] == 0)
        {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
        }
        else if (FlagController.Instance.gimmickFlagNo[29] == 1)
        {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (FlagController.Instance.gimmickFlagNo[29] == 2)
        {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
        }

        // Reading the flags as (27,28,29), only four combinations draw overlay 3: (1,0,1) image 6,
        // (2,2,0) image 7, (0,1,1) image 8, (1,2,0) image 9; anything else clears it.
        // checkLeverVal and place27 repeat this table, so all three must change together.
        if (FlagController.Instance.gimmickFlagNo[27] == 1&& FlagController.Instance.gimmickFlagNo[28] == 0&& FlagController.Instance.gimmickFlagNo[29] == 1)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 2 && FlagController.Instance.gimmickFlagNo[28] == 2 && FlagController.Instance.gimmickFlagNo[29] == 0)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 0 && FlagController.Instance.gimmickFlagNo[28] == 1 && FlagController.Instance.gimmickFlagNo[29] == 1)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[8];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 1 && FlagController.Instance.gimmickFlagNo[28] == 2 && FlagController.Instance.gimmickFlagNo[29] == 0)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[9];
        }else
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = null;
        }

        // The room is made visible only after every sprite is set. The move buttons are re-pointed
        // at this room's neighbours on every entry.
        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);



        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);
        tapAreas[3].SetActive(true);




        // State 1 deactivates the overlay object as well as clearing its sprite, which matches
        // what gimmick1 does when a part enters state 1.
        if (FlagController.Instance.gimmickFlagNo[27] == 1)
        {
            bgDiffs[0].SetActive(false);
        }
        else
        {
            bgDiffs[0].SetActive(true);
        }

        if (FlagController.Instance.gimmickFlagNo[28] == 1)
        {
            bgDiffs[1].SetActive(false);
        }
        else
        {
            bgDiffs[1].SetActive(true);
        }

        if (FlagController.Instance.gimmickFlagNo[29] == 1)
        {
            bgDiffs[2].SetActive(false);
        }
        else
        {
            bgDiffs[2].SetActive(true);
        }
    }

    //汎用Placeを終わる際に必要なこと。
    public void EndPlace()
    {
        // Sprites are detached from every renderer before they are unloaded, so the hidden room no
        // longer refers to them. UnloadUnusedAssets then frees anything else that lost its last
        // reference.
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
    /// Finds the tapped area by name. If several areas share a name, the last index wins; an
    /// unknown name leaves -1, which no case handles, so the tap is ignored.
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
                gimmick1(2); break;
            case 3:
                gimmick2(); break;
        }
    }

    /// <summary>
    /// Moves part _val (0 to 2) one step around 0 -&gt; 1 -&gt; 2 -&gt; 0 and stores the result in
    /// flag 27+_val. The image is chosen from the old state: for _val 2, going from 1 to 2 reads
    /// bgDiffsImg[1 + 4] = 5 before incrementing, and going from 2 to 0 reads bgDiffsImg[0 + 4] =
    /// 4. The save comes before checkLeverVal because that method reads the flags back from
    /// FlagController.
    /// </summary>
    private void gimmick1(int _val)
    {
        //縦矢印の差分。
        int gimmickFlag = FlagController.Instance.gimmickFlagNo[27+_val];//実際に確認するフラグ。

        //実際のギミック。
        switch (gimmickFlag)
        {
            case 0:
                bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = null;
                gimmickFlag += 1;
                bgDiffs[_val].SetActive(false);
                break;
            case 1:
                bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[gimmickFlag + (_val) * 2];
                gimmickFlag += 1;
                bgDiffs[_val].SetActive(true);
                break;
            case 2:
                gimmickFlag = 0;
                bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[gimmickFlag + (_val) * 2];
                bgDiffs[_val].SetActive(true);
                break;
        }
        FlagController.Instance.saveGimmickFlag(27 + _val, gimmickFlag);//内部データも更新
        SoundController.Instance.PlaySE("shoulder-touch1");//音を鳴らす
        checkLeverVal();
    }

    /// <summary>
    /// Tap area 3 leads to place 27, whose overlay shows the same four combinations of these flags.
    /// </summary>
    private void gimmick2()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(27);
    }

    /// <summary>
    /// Redraws overlay 3 after any part changes, using the same table as StartPlace.
    /// </summary>
    private void checkLeverVal()
    {
        if (FlagController.Instance.gimmickFlagNo[27] == 1 && FlagController.Instance.gimmickFlagNo[28] == 0 && FlagController.Instance.gimmickFlagNo[29] == 1)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 2 && FlagController.Instance.gimmickFlagNo[28] == 2 && FlagController.Instance.gimmickFlagNo[29] == 0)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 0 && FlagController.Instance.gimmickFlagNo[28] == 1 && FlagController.Instance.gimmickFlagNo[29] == 1)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[8];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 1 && FlagController.Instance.gimmickFlagNo[28] == 2 && FlagController.Instance.gimmickFlagNo[29] == 0)
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[9];
        }
        else
        {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = null;
        }
    }

}
