/*
 * Shows a location with a fixed background and no saved state. StartPlace loads the sprite,
 * reveals the objects and gives the three move targets to the MoveBtn controller. EndPlace hides
 * the objects and releases the sprite.
 */
using UnityEngine;

public class place16 : MonoBehaviour
{
    public int placeNo;

    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject leftMovePlaceNo = null, centerMovePlaceNo = null, rightMovePlaceNo = null;

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        roombg = Resources.Load<Sprite>("roomBG/place16/place16");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);

        // The renderer reference is cleared first, so no renderer still points at the sprite when
        // it is unloaded.
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);
        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj)
    {
        int num = -1;

        // Compares by name. Only tap area index 0 reaches gimmick1; any other index, or no match,
        // runs nothing.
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
            case -1:
                break;
        }
    }

    void gimmick1()
    {
    }
}
