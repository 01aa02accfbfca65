/*
 * Shows a room that has only a background and movement. StartPlace loads the background sprite
 * from Resources, shows the panel and registers the three move targets on the MoveBtn object.
 * EndPlace hides the panel, clears and unloads the sprite and sweeps unused assets. Taps on the
 * tap areas come in through doGimmick, which looks them up by object name.
 */
using UnityEngine;

public class place24 : MonoBehaviour {
    public int placeNo;
    public GameObject placeObjects;
    private Sprite roombg;
    public GameObject background;

    public GameObject[] tapAreas;
    
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    
    public void InitialSetup() {
        placeObjects.SetActive(false);
    }

    public void StartPlace() {
        // 部屋の背景をロード.
        roombg = Resources.Load<Sprite>("roomBG/place24/place24");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        // パネル作成.
        placeObjects.SetActive(true);

        // 移動用ボタンに移動先を登録.
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
    }

    public void EndPlace() {
        // パネルを非表示.
        placeObjects.SetActive(false);
        // 背景画像を元に戻す.
        background.GetComponent<SpriteRenderer>().sprite = null;
        // ロードした画像を破棄する.
        Resources.UnloadAsset(roombg);
        // ヒエラルキー上存在する、使われないAsset (scene, gameobject以外) を全て解放する.
        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj) {
        int selectNo = -1;
        for(int i=0; i < tapAreas.Length; i++) {
            if(tapAreas[i].name == _obj.name) {
                selectNo = i;
            }
        }
        switch(selectNo) {
        case 0:
            gimmick1(0);
            break;
        }
    }

    // 仕掛けNo.1.
    private void gimmick1(int _val) {
    }
}
