/*
 * Runs a room with one pickup. While this room's flag in FlagController is 0, an overlay and a tap
 * area are shown, and tapping asks ItemController for item 4. Only when itemGet reports success
 * does the room set its flag to 1, save it and hide both objects, so later visits build the room
 * without them. StartPlace has to run before doGimmick because it copies the flag into
 * placeFlagNo.
 */
using UnityEngine;

public class place23 : MonoBehaviour {
    public int placeNo;
    public GameObject placeObjects;
    private Sprite roombg;
    public GameObject background;

    private Sprite bgDiffsImg;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    /// <summary>
    /// Copy of FlagController.Instance.flagNo[placeNo]; it is read in StartPlace and changed
    /// together with saveFlag in gimmick1.
    /// </summary>
    private int placeFlagNo;

    public void InitialSetup() {
        placeObjects.SetActive(false);
    }

    public void StartPlace() {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];
        // 部屋の背景をロード.
        roombg = Resources.Load<Sprite>("roomBG/place23/place23");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

		// 仕掛け背景画像ロード.
		bgDiffsImg = Resources.Load<Sprite>("roomBG/place23/place23diff0");
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;
        
        // パネル作成.
        placeObjects.SetActive(true);

        // 移動用ボタンに移動先を登録.
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        
        // 各画像の表示状態設定.
        tapAreas[0].SetActive(false);
        bgDiffs[0].SetActive(false);
        // 各仕掛け設定.
        // 仕掛けNo1.
        if(placeFlagNo == 0) {
            tapAreas[0].SetActive(true);
            bgDiffs[0].SetActive(true);
        }
    }

    public void EndPlace() {
        // パネルを非表示.
        placeObjects.SetActive(false);
        // 背景画像を元に戻す.
        background.GetComponent<SpriteRenderer>().sprite = null;
        // ロードした画像を破棄する.
        Resources.UnloadAsset(roombg);
        // 画像を元に戻し、破棄する.
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(bgDiffsImg);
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
            gimmick1();
            break;
        }
    }

    // 仕掛けNo.1.
    private void gimmick1() {
        if(placeFlagNo == 0) {
            // If itemGet returns false, nothing is saved and the tap area stays, so the player can
            // tap again.
            if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(4)) {
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                bgDiffs[0].SetActive(false);
                tapAreas[0].SetActive(false);
            }
        }
    }
}
