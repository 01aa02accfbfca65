/*
 * Runs a room with two door overlays and four exits. StartPlace loads the background and eight
 * sprites and draws each overlay from the four-state gimmick flags 41 and 42. It shows each
 * overlay according to flag entry 29 and activates four tap areas. Each tap area moves to one of
 * places 29 to 32 through GamesceneController. EndPlace hides the room and unloads the sprites.
 */
using UnityEngine;

public class place28 : MonoBehaviour
{

    public int placeNo;

    public GameObject placeObjects;//このplaceに含まれるオブジェクトをまとめたもの

    private Sprite roombg;//この部屋の背景画像
    public GameObject background;//この部屋の背景

    public GameObject[] tapAreas;//タップするとイベントが起こるエリア
    public GameObject[] bgDiffs;//背景の差分お検出用にタップで切り替わる背景
    /// <summary>
    /// Sprites 0 to 3 show the states of gimmick flag 41, and sprites 4 to 7 show the states of
    /// flag 42, in the same layout place29 uses.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[8];//背景の差分お検出用にタップで切り替わる背景の画像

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
        //部屋の背景設定
        roombg = Resources.Load<Sprite>("roomBG/place28/place28");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            string path = "roomBG/place28/place28diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(path);
        }

        //ドアに出すちぇっく

        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[41]];
        // Flag 42 is offset by 4 into the same array; for example, a value of 2 picks
        // bgDiffsImg[6]. place29 keeps both flags between 0 and 3.
        bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[42] + 4];


        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);



        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);
        tapAreas[3].SetActive(true);


        // Both doors start hidden, and flagNo[29] then acts as two bits: 1 shows door 0, 2 shows
        // door 1, and 3 shows both. place29 writes this value to flagNo[placeNo], so the two rooms
        // agree when that placeNo is 29.
        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);

        //ドアのチェック
        if (FlagController.Instance.flagNo[29] == 1 || FlagController.Instance.flagNo[29] == 3)
        {
            bgDiffs[0].SetActive(true);
        }

        if (FlagController.Instance.flagNo[29] == 2 || FlagController.Instance.flagNo[29] == 3)
        {
            bgDiffs[1].SetActive(true);
        }
    }

    //汎用Placeを終わる際に必要なこと。
    public void EndPlace()
    {
        // Detaches the sprites from their renderers before unloading them, then frees anything
        // left unreferenced.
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
    /// Maps the tapped object to a tap area index by name. An unmatched name gives -1 and is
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
                gimmick1(); break;
            case 1:
                gimmick2(); break;
            case 2:
                gimmick3(); break;
            case 3:
                gimmick4(); break;
        }
    }

    private void gimmick1()
    {

        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(29);

  

    }

    private void gimmick2()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(30);

    }


    private void gimmick3()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(31);
    }

    private void gimmick4()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(32);
    }


}
