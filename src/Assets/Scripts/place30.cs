/*
 * Runs a room with no overlays. StartPlace loads and shows the place30 background, activates the
 * room and hands the three neighbour objects to the shared move buttons. EndPlace hides the room
 * and unloads that background. doGimmick maps a tap on the first tap area to gimmick1.
 */
using UnityEngine;

/// <summary>
/// s:[30]区画。 
/// </summary>
public class place30 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;

    //背景
    private Sprite roombg;
    public GameObject background;

    //タップエリア
    public GameObject[] tapAreas;

    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    //場所の初期化
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    //場所のセットアップ
    public void StartPlace()
    {
        //背景のセットアップ
        roombg = Resources.Load<Sprite>("roomBG/place30/place30");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        // The room is activated only after its background sprite has been assigned.
        placeObjects.SetActive(true);

        //左右移動の場所指定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
    }


    //場所の終了
    public void EndPlace()
    {
        placeObjects.SetActive(false);

        //背景のアンロード
        background.GetComponent<SpriteRenderer>().sprite = null;
        // The renderer is cleared before UnloadAsset so it no longer references the sprite.
        // UnloadUnusedAssets then frees anything else left unreferenced.
        Resources.UnloadAsset(roombg);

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
            // Matching is by object name. An unknown name leaves -1 and falls to the default case.
            if (tapAreas[i].name == _obj.name) checkObjNo = i;
        }

        switch (checkObjNo)
        {
            case 0:
                gimmick1();
                break;
            default:

                break;
        }
    }

    //ギミックごとの処理
    private void gimmick1()
    {

    }
}
