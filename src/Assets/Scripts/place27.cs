/*
 * Runs a room whose single overlay reflects the combination of gimmick flags 27 to 29 set in
 * place26. StartPlace loads the background and four overlay sprites and picks the overlay's
 * picture from those flags. It then shows the room and hands its neighbour rooms to the MoveBtn
 * controller. EndPlace hides the room and unloads the sprites. doGimmick routes taps by area name.
 */
using UnityEngine;

public class place27 : MonoBehaviour
{

    public int placeNo;

    public GameObject placeObjects;//このplaceに含まれるオブジェクトをまとめたもの

    private Sprite roombg;//この部屋の背景画像
    public GameObject background;//この部屋の背景

    public GameObject[] tapAreas;//タップするとイベントが起こるエリア
    public GameObject[] bgDiffs;//背景の差分お検出用にタップで切り替わる背景
    /// <summary>
    /// Four sprites, place27diff0 to place27diff3, one for each recognised combination of flags 27
    /// to 29.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[4];//背景の差分お検出用にタップで切り替わる背景の画像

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
        //たかしのへや上
        //部屋の背景設定
        roombg = Resources.Load<Sprite>("roomBG/place27/place27");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            string path = "roomBG/place27/place27diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(path);
        }

        // Same table as place26's overlay 3, reading (27,28,29): (1,0,1) image 0, (2,2,0) image 1,
        // (0,1,1) image 2, (1,2,0) image 3, and any other combination shows no picture. The two
        // tables must stay in step.
        if (FlagController.Instance.gimmickFlagNo[27] == 1 && FlagController.Instance.gimmickFlagNo[28] == 0 && FlagController.Instance.gimmickFlagNo[29] == 1)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 2 && FlagController.Instance.gimmickFlagNo[28] == 2 && FlagController.Instance.gimmickFlagNo[29] == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 0 && FlagController.Instance.gimmickFlagNo[28] == 1 && FlagController.Instance.gimmickFlagNo[29] == 1)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
        }
        else if (FlagController.Instance.gimmickFlagNo[27] == 1 && FlagController.Instance.gimmickFlagNo[28] == 2 && FlagController.Instance.gimmickFlagNo[29] == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
        }
        else
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        }

        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // The overlay object is always activated. An unmatched combination still shows nothing
        // because its sprite was set to null above.
        bgDiffs[0].SetActive(true);
      }

    //汎用Placeを終わる際に必要なこと。
    public void EndPlace()
    {
        // Renderers are cleared before their sprites are unloaded, and UnloadUnusedAssets then
        // frees whatever lost its last reference.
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
    /// Finds the tapped area's index by name, with the last match winning. A name not in tapAreas
    /// gives -1 and does nothing.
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
        }
    }

    private void gimmick1()
    {
    }
}
