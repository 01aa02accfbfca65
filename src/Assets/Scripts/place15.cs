/*
 * Shows one location whose state is a saved flag read from FlagController on entry and kept in
 * placeFlagNo. StartPlace picks the background and which of two tap areas is live from that flag.
 * doGimmick sends a tap to one of two handlers, which step the flag between 0, 1 and 2 and save
 * each change. EndPlace turns state 2 back into 1, hides the objects and releases the sprites.
 * StartPlace must run first, since the other methods read the fields it sets.
 */
using UnityEngine;

public class place15 : MonoBehaviour
{
    public int placeNo;

    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    Sprite bgDiffsImg;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo = null, centerMovePlaceNo = null, rightMovePlaceNo = null;

    /// <summary>
    /// Local copy of this place's saved flag: 0 shows the overlay, 1 is the plain room, and 2 uses
    /// the alternate background with the tap areas swapped.
    /// </summary>
    int placeFlagNo;
    
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        roombg = Resources.Load<Sprite>(placeFlagNo == 2 ? "roomBG/place15/place15a" : "roomBG/place15/place15");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        bgDiffsImg = Resources.Load<Sprite>("roomBG/place15/place15diff0");
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // Exactly one tap area is live: area 1 in state 2, area 0 in any other state.
        tapAreas[0].SetActive(placeFlagNo != 2);
        tapAreas[1].SetActive(placeFlagNo == 2);
        bgDiffs[0].SetActive(false);

        if (placeFlagNo == 0)
        {
            bgDiffs[0].SetActive(true);
        }
    }

    public void EndPlace()
    {
        // Leaving in state 2 saves 1, so the alternate background does not carry over into the
        // next visit.
        if (placeFlagNo == 2)
        {
            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
        }

        placeObjects.SetActive(false);

        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(bgDiffsImg);
        // Backgrounds loaded by gimmick1 or gimmick2 replace roombg without being unloaded one by
        // one, so this sweep releases the ones no longer referenced.
        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj)
    {
        int num = -1;

        // Matches by name, not by reference. With duplicate names the last matching index wins,
        // and no match leaves -1 so nothing runs.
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
        // Taps step the state forward: 0 to 1 hides the overlay, and 1 to 2 loads the alternate
        // background and hands input to tap area 1.
        if (placeFlagNo == 0)
        {
            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            bgDiffs[0].SetActive(false);
        } else if (placeFlagNo == 1)
        {
            placeFlagNo = 2;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            roombg = Resources.Load<Sprite>("roomBG/place15/place15a");
            background.GetComponent<SpriteRenderer>().sprite = roombg;

            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(true);
        }
    }

    void gimmick2()
    {
        if (placeFlagNo == 2)
        {
            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            roombg = Resources.Load<Sprite>("roomBG/place15/place15");
            background.GetComponent<SpriteRenderer>().sprite = roombg;

            tapAreas[1].SetActive(false);
            tapAreas[0].SetActive(true);
        }
    }
}
