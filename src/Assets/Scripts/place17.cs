/*
 * Shows a location whose overlay depends on its own saved flag and on entry 18 of the shared flag
 * array. Its two tap areas either advance the flag or move to places 18 and 19. StartPlace loads
 * four overlay sprites, picks one for bgDiffs[0] from the two flags, and shows the overlay unless
 * entry 18 is 3. gimmick1 changes only the local flag and the overlay sprite. EndPlace clears
 * every overlay renderer and unloads the four sprites.
 */
using UnityEngine;

public class place17 : MonoBehaviour
{
    public int placeNo;

    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo = null, centerMovePlaceNo = null, rightMovePlaceNo = null;

    /// <summary>
    /// Holds place17diff0 to place17diff3, filled by StartPlace in index order.
    /// </summary>
    Sprite[] bgDiffsImg = new Sprite[4];
    int placeFlagNo;

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        roombg = Resources.Load<Sprite>("roomBG/place17/place17");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            string bgUrl = "roomBG/place17/place17diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(bgUrl);
        }

        // With own flag 0 the overlay shows diff1. With own flag 1 it shows diff3 if entry 18 is
        // 1, diff2 if it is 2, and diff0 if it is 0 or any other value except 3. With own flag 1
        // and entry 18 at 3, or with an own flag above 1, there is no sprite.
        if (placeFlagNo == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
        } else if (placeFlagNo == 1 && FlagController.Instance.flagNo[18] != 3)
        {
            if (FlagController.Instance.flagNo[18] == 1)
            {
                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
            } else if (FlagController.Instance.flagNo[18] == 2)
            {
                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
            } else
            {
                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
            }
        } else
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        }

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        bgDiffs[0].SetActive(false);
        tapAreas[0].SetActive(false);
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);

        // The overlay is active whenever entry 18 is not 3, even when the sprite chosen above is
        // null.
        if (FlagController.Instance.flagNo[18] != 3)
        {
            bgDiffs[0].SetActive(true);
        }
    }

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
        // At flag 0 a tap moves the flag to 1, saves it, plays the shoulder-touch1 sound effect
        // and swaps the overlay to diff0. At any other flag the same tap moves to place 18
        // instead.
        if (placeFlagNo == 0)
        {
            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            SoundController.Instance.PlaySE("shoulder-touch1");
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
        } else
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(18);
        }
    }

    void gimmick2()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(19);
    }
}
