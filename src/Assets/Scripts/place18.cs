/*
 * Shows a location with two item targets whose combined progress is one saved flag: 0 for neither,
 * 1 after item 3 is used on tap area 0, 2 after item 2 is used on tap area 1, and 3 for both.
 * StartPlace loads two overlay sprites, then enables each tap area and its overlay only while its
 * target is still open. Each handler checks the item selected in ItemBoxes, saves the new flag,
 * consumes the item and hides its area.
 */
using UnityEngine;

public class place18 : MonoBehaviour
{
    public int placeNo;

    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo = null, centerMovePlaceNo = null, rightMovePlaceNo = null;

    Sprite[] bgDiffsImg = new Sprite[2];
    int placeFlagNo;

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        roombg = Resources.Load<Sprite>("roomBG/place18/place18");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        // Tap area i, bgDiffs i and sprite place18diff i belong together, so bgDiffs needs at
        // least two entries.
        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            string bgUrl = "roomBG/place18/place18diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(bgUrl);
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
        }

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // Everything starts hidden, and the checks below re-enable only the open targets. In state
        // 3 both stay hidden.
        tapAreas[0].SetActive(false);
        tapAreas[1].SetActive(false);
        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);

        if (placeFlagNo == 0 || placeFlagNo == 2)
        {
            if (placeFlagNo != 3)
            {
                tapAreas[0].SetActive(true);
                bgDiffs[0].SetActive(true);
            }
        }
        if (placeFlagNo == 0 || placeFlagNo == 1)
        {
            if (placeFlagNo != 3)
            {
                tapAreas[1].SetActive(true);
                bgDiffs[1].SetActive(true);
            }
        }
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);

        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);

        // The loop runs over bgDiffs but also indexes bgDiffsImg, which has two slots, so it
        // relies on bgDiffs having two entries.
        for (int i = 0; i < bgDiffs.Length; i++)
        {
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
            Resources.UnloadAsset(bgDiffsImg[i]);
        }

        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj)
    {
        int num = -1;

        for (int i = 0; i < tapAreas.Length; i++)
        {
            if (tapAreas[i].name == _obj.name)
            {
                num = i;
            }
        }

        switch (num)
        {
            case 0:
                gimmick1();
                break;
            case 1:
                gimmick2();
                break;
            case -1:
                break;
        }
    }

    void gimmick1()
    {
        if (placeFlagNo == 0 || placeFlagNo == 2)
        {
            // A tap with any other item selected, or with none, changes nothing.
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 3)
            {
                // Flag 2 means item 2 was already used, so this completes both and 2 becomes 3;
                // flag 0 becomes 1.
                if (placeFlagNo > 0)
                {
                    placeFlagNo = 3;
                } else
                {
                    placeFlagNo = 1;
                }
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);

                // The flag is saved before the item is consumed.
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(3);

                SoundController.Instance.PlaySE("shoulder-touch1");
                tapAreas[0].SetActive(false);
                bgDiffs[0].SetActive(false);
            }
        }
    }

    void gimmick2()
    {
        if (placeFlagNo == 0 || placeFlagNo == 1)
        {
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 2)
            {
                // Mirror of gimmick1: flag 1 becomes 3 and flag 0 becomes 2. For example, using
                // item 3 and then item 2 goes from 0 to 1 to 3.
                if (placeFlagNo > 0)
                {
                    placeFlagNo = 3;
                }
                else
                {
                    placeFlagNo = 2;
                }
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(2);

                SoundController.Instance.PlaySE("shoulder-touch1");
                tapAreas[1].SetActive(false);
                bgDiffs[1].SetActive(false);
            }
        }
    }
}
