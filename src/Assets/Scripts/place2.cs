/*
 * Draws a hub location whose look is built from saved flags of other places and gimmicks, and
 * whose eight tap areas each jump to another place. StartPlace loads the background and eleven
 * overlay sprites, and gives each of six overlay objects a sprite or none, based on entries of
 * gimmickFlagNo and flagNo. It then shows the objects, sets the move targets and enables every tap
 * area. It keeps no flag of its own and writes none. EndPlace clears all overlay renderers and
 * unloads every loaded sprite.
 */
using UnityEngine;

public class place2 : MonoBehaviour
{
    public int placeNo;

    public GameObject placeObjects;
    public GameObject background;
    Sprite roombg;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo = null, centerMovePlaceNo = null, rightMovePlaceNo = null;

    /// <summary>
    /// Holds place2diff0 to place2diff10. Each of bgDiffs 0 to 3 draws from two of these, bgDiffs 4
    /// from one, and bgDiffs 5 from two.
    /// </summary>
    Sprite[] bgDiffsImg = new Sprite[11];

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        roombg = Resources.Load<Sprite>("roomBG/place2/place2");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            string bgUrl = "roomBG/place2/place2diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(bgUrl);
        }

        // Each of gimmickFlagNo 5 to 8 drives one overlay with states 0, 1 and 2. A value outside
        // those leaves that renderer's sprite as it already was. Here 0 gives diff0, 1 gives none
        // and 2 gives diff1.
        switch (FlagController.Instance.gimmickFlagNo[5])
        {
            case 0:
                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
                break;
            case 1:
                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
                break;
            case 2:
                bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
                break;
        }

        // For example, gimmickFlagNo[6] at 1 shows diff3 on bgDiffs[1], and at 2 removes the
        // sprite.
        switch (FlagController.Instance.gimmickFlagNo[6])
        {
            case 0:
                bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
                break;
            case 1:
                bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
                break;
            case 2:
                bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
                break;
        }

        switch (FlagController.Instance.gimmickFlagNo[7])
        {
            case 0:
                bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
                break;
            case 1:
                bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
                break;
            case 2:
                bgDiffs[2].GetComponent<SpriteRenderer>().sprite = null;
                break;
        }

        // Here 1 clears the sprite and 2 shows diff7, the same pattern as gimmickFlagNo[5] above.
        switch (FlagController.Instance.gimmickFlagNo[8])
        {
            case 0:
                bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
                break;
            case 1:
                bgDiffs[3].GetComponent<SpriteRenderer>().sprite = null;
                break;
            case 2:
                bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
                break;
        }

        // The overlay for flagNo[15] has a sprite only while that entry is 0.
        if (FlagController.Instance.flagNo[15] == 0)
        {
            bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[8];
        } else
        {
            bgDiffs[4].GetComponent<SpriteRenderer>().sprite = null;
        }

        // Checked in order: flagNo[17] at 0 gives diff9, otherwise flagNo[18] at 0 gives diff10,
        // and once both are non-zero the sprite is cleared.
        if (FlagController.Instance.flagNo[17] == 0)
        {
            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[9];
        } else if (FlagController.Instance.flagNo[18] == 0)
        {
            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[10];
        } else
        {
            bgDiffs[5].GetComponent<SpriteRenderer>().sprite = null;
        }

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // Every tap area is enabled on each entry, since the destinations below do not depend on
        // any flag.
        for (int i = 0; i < tapAreas.Length; i++)
        {
            tapAreas[i].SetActive(true);
        }

        // Overlays with a cleared sprite are still activated and simply draw nothing. bgDiffs[5]
        // is not switched here and keeps its existing active state.
        bgDiffs[0].SetActive(true);
        bgDiffs[1].SetActive(true);
        bgDiffs[2].SetActive(true);
        bgDiffs[3].SetActive(true);
        bgDiffs[4].SetActive(true);

        if (FlagController.Instance.gimmickFlagNo[5] != 1)
        {
            bgDiffs[0].SetActive(true);
        }

        if (FlagController.Instance.gimmickFlagNo[6] != 2)
        {
            bgDiffs[1].SetActive(true);
        }

        if (FlagController.Instance.gimmickFlagNo[7] != 2)
        {
            bgDiffs[2].SetActive(true);
        }

        if (FlagController.Instance.gimmickFlagNo[8] != 1)
        {
            bgDiffs[3].SetActive(true);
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
        // Unloads all eleven sprites, including ones no renderer used on this visit.
        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            Resources.UnloadAsset(bgDiffsImg[i]);
        }

        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj)
    {
        int num = -1;

        // Matching by name keeps the last match. An index of 8 or more has no case below and runs
        // nothing.
        for (int i = 0; i < tapAreas.Length; i++)
        {
            if (tapAreas[i].name == _obj.name)
            {
                num = i;
            }
        }

        // Index to destination: 0 to 20, 1 to 25, 2 to 24, 3 to 45, 4 to 17, 5 to 26, 6 to 28, 7
        // to 15.
        switch (num)
        {
            case 0:
                gimmick1();
                break;
            case 1:
                gimmick2();
                break;
            case 2:
                gimmick3();
                break;
            case 3:
                gimmick4();
                break;
            case 4:
                gimmick5();
                break;
            case 5:
                gimmick6();
                break;
            case 6:
                gimmick7();
                break;
            case 7:
                gimmick8();
                break;
            case -1:
                break;
        }
    }

    void gimmick1()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(20);
    }

    void gimmick2()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(25);
    }

    void gimmick3()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(24);
    }

    void gimmick4()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(45);
    }

    void gimmick5()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(17);
    }

    void gimmick6()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(26);
    }

    void gimmick7()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(28);
    }

    void gimmick8()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(15);
    }
}
