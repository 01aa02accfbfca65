/*
 * Location with only a background and navigation. StartPlace loads the background, enables the
 * objects and passes the three neighbour targets to MoveBtn. EndPlace clears the background and
 * unloads it.
 */
using UnityEngine;

public class place14 : MonoBehaviour
{
    // この場所番号
    public int placeNo;
    // 場所内のオブジェクト
    public GameObject placeObjects;

    // 場所の背景
    private Sprite roombg;
    public GameObject background;
    // タップエリア
    public GameObject[] tapAreas;

    // 移動先番号
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    /// <summary>
    /// Hides the location until StartPlace runs.
    /// </summary>
    public void InitialSetup() {
        placeObjects.SetActive(false);
    }

    /// <summary>
    /// Unlike the other places, no tap area or overlay is switched on here.
    /// </summary>
    public void StartPlace() {
        // 場所の背景
        roombg = Resources.Load<Sprite>("roomBG/place14/place14");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        // 場所オブジェクト表示
        placeObjects.SetActive(true);

        // 移動ボタンの画像(移動先場所番号)を設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
    }


     /// <summary>
     /// roombg is the only sprite this location loads, so unloading it and then sweeping unused
     /// assets covers everything StartPlace loaded.
     /// </summary>
     public void EndPlace() {

        placeObjects.SetActive(false);

        // 場所の背景
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);

        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// A name match on index 0 calls gimmick1; any other index, or -1 for no match, falls to
    /// default.
    /// </summary>
    public void doGimmick(GameObject _obj) {
        // タップエリアの配列番号を取得
        int checkObjNo = -1;
        for (int i = 0; i < tapAreas.Length; i++) {
            if (tapAreas[i].name == _obj.name) {
                checkObjNo = i;
            }
        }

        // タップエリアに応じてメソッドを振り分ける
        switch (checkObjNo) {
            case 0:
                gimmick1();
                break;
            default:
                break;
        }
    }


    private void gimmick1() {
    }
}
