/*
 * Runs a room where four overlays show the states of the shared flags 5 to 8 and where items
 * change those states. StartPlace loads the background and eight overlay sprites, draws each
 * overlay from its flag the same way place20 does, shows the panel and registers the move targets.
 * doGimmick maps the tapped object to one of six tap areas. Area 0 swaps the held panel item,
 * areas 1 to 4 step one flag forward or back while item 6 or 7 is selected, and area 5 moves to
 * room 22. Each flag change is saved through FlagController and redrawn at once, so the room
 * matches what StartPlace would build on the next visit.
 */
using UnityEngine;

public class place21 : MonoBehaviour {
    public int placeNo;
    public GameObject placeObjects;
    private Sprite roombg;
    public GameObject background;

    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    /// <summary>
    /// Overlay k uses images 2k and 2k+1. Which of the three flag values shows which image, or
    /// none, is fixed by the switches in StartPlace and repeated in gimmick2.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[8];

    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    public void InitialSetup() {
        placeObjects.SetActive(false);
    }

    public void StartPlace() {
        // 部屋の背景をロード.
        roombg = Resources.Load<Sprite>("roomBG/place21/place21");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
		// 仕掛け別背景画像を取得.
        for(int i=0; i < bgDiffsImg.Length; i++) {
            string imgStr = "roomBG/place21/place21diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(imgStr);
        }
        
		// 各仕掛け設定.
        // 仕掛けNo1.
        switch(FlagController.Instance.gimmickFlagNo[5]) {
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
        // 仕掛けNo2.
        switch(FlagController.Instance.gimmickFlagNo[6]) {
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
        // 仕掛けNo3.
        switch(FlagController.Instance.gimmickFlagNo[7]) {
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
        // 仕掛けNo4.
        switch(FlagController.Instance.gimmickFlagNo[8]) {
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
        
        // パネル作成.
        placeObjects.SetActive(true);

        // 移動用ボタンに移動先を登録.
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        
        // 各画像の表示状態設定.
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);
        tapAreas[3].SetActive(true);
        tapAreas[4].SetActive(true);
        tapAreas[5].SetActive(true);
        
        // Overlays are switched off and then re-enabled only when their flag gives them a sprite.
        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);
        bgDiffs[2].SetActive(false);
        bgDiffs[3].SetActive(false);
        // 各仕掛け設定.
        // 仕掛けNo1.
        if(FlagController.Instance.gimmickFlagNo[5] != 1) {
            bgDiffs[0].SetActive(true);
        }
        // 仕掛けNo2.
        if(FlagController.Instance.gimmickFlagNo[6] != 2) {
            bgDiffs[1].SetActive(true);
        }
        // 仕掛けNo3.
        if(FlagController.Instance.gimmickFlagNo[7] != 2) {
            bgDiffs[2].SetActive(true);
        }
        // 仕掛けNo4.
        if(FlagController.Instance.gimmickFlagNo[8] != 1) {
            bgDiffs[3].SetActive(true);
        }
    }

    public void EndPlace() {
        // パネルを非表示.
        placeObjects.SetActive(false);
        // 背景画像を元に戻す.
        background.GetComponent<SpriteRenderer>().sprite = null;
        // ロードした画像を破棄する.
        Resources.UnloadAsset(roombg);
        // 仕掛け別画像を元に戻す.
        for(int i=0; i < bgDiffs.Length; i++) {
            // Every overlay renderer is cleared before any image is unloaded, so none of them
            // still points at an unloaded sprite.
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
        }
        for(int i=0; i < bgDiffsImg.Length; i++) {
            Resources.UnloadAsset(bgDiffsImg[i]);
        }
        // ヒエラルキー上存在する、使われないAsset (scene, gameobject以外) を全て解放する.
        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj) {
        int selectNo = -1;
        // Lookup is by object name; a later tap area with the same name would win, and no match
        // leaves selectNo at -1 so nothing happens.
        for(int i=0; i < tapAreas.Length; i++) {
            if(tapAreas[i].name == _obj.name) {
                selectNo = i;
            }
        }
        switch(selectNo) {
        case 0:
            gimmick1();
            break;
        // Tap areas 1 to 4 pass 0 to 3, which gimmick2 turns into flags 5 to 8 and overlays 0 to
        // 3.
        case 1:
            gimmick2(0);
            break;
        case 2:
            gimmick2(1);
            break;
        case 3:
            gimmick2(2);
            break;
        case 4:
            gimmick2(3);
            break;
        case 5:
            gimmick3();
            break;
        }
    }

    // 仕掛けNo.1.
    private void gimmick1() {
        // アイテムで呪文が書いてあるモスグリーンのパネルを横にスライドさせたい.
        // 仕掛けNo.1ボタンで、1→2→3→1→2... とアイテムが切り替わるように.
        // アイテムNo.6 (モスグリーンのパネルA) を使用して、アイテムNo.7 (モスグリーンのパネルB) をもらう.
        if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 5) {
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(5);
            SoundController.Instance.PlaySE("shoulder-touch1");
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(6);
        } else if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 6) {
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(6);
            SoundController.Instance.PlaySE("shoulder-touch1");
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(7);
        } else if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 7) {
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(7);
            SoundController.Instance.PlaySE("shoulder-touch1");
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(5);
        }
    }

    // 仕掛けNo.2~5.
    // _val : 選択された仕掛け. (0~3)
    private void gimmick2(int _val) {
        // The flag index is _val + 5, so _val 2 reads, and later saves, flag 7.
        int tmpVal = FlagController.Instance.gimmickFlagNo[_val + 5];
        // Nothing changes unless item 6 or 7 is selected, so the save and the sound below happen
        // only when an item is used.
        if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 6 ||
           GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 7) {
            if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 6) {
                // Item 6 steps the value forward and wraps: 0 to 1, 1 to 2, 2 to 0.
                if(tmpVal == 2) {
                    tmpVal = 0;
                } else {
                    tmpVal++;
                }
                // アイテムNo.6 または アイテムNo.7 使用時のみアイテム使用.
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(6);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(5);
            } else if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 7) {
                // Item 7 steps back by adding 2 modulo 3: 0 becomes 2, 1 becomes 1 + 2 - 3 = 0,
                // and 2 becomes 1.
                if(tmpVal == 0) {
                    tmpVal += 2;
                } else {
                    tmpVal = tmpVal + 2 - 3;
                }
                // アイテムNo.6 または アイテムNo.7 使用時のみアイテム使用.
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(7);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(5);
            }
            // The flag is saved before the overlay is redrawn, so leaving and coming back, here or
            // in place20, shows the new state.
            FlagController.Instance.saveGimmickFlag((_val + 5), tmpVal);
            SoundController.Instance.PlaySE("shoulder-touch1");
            // These branches mirror StartPlace. The value that gave a null sprite there also
            // deactivates the overlay here, and the other two values set the matching image and
            // activate it.
            switch(_val) {
            case 0:
                if(tmpVal == 0) {
                    bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
                    bgDiffs[0].SetActive(true);
                } else if(tmpVal == 1) {
                    bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
                    bgDiffs[0].SetActive(false);
                } else if(tmpVal == 2) {
                    bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
                    bgDiffs[0].SetActive(true);
                }
                break;
            case 1:
                if(tmpVal == 0) {
                    bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
                    bgDiffs[1].SetActive(true);
                } else if(tmpVal == 1) {
                    bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
                    bgDiffs[1].SetActive(true);
                } else if(tmpVal == 2) {
                    bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
                    bgDiffs[1].SetActive(false);
                }
                break;
            case 2:
                if(tmpVal == 0) {
                    bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
                    bgDiffs[2].SetActive(true);
                } else if(tmpVal == 1) {
                    bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
                    bgDiffs[2].SetActive(true);
                } else if(tmpVal == 2) {
                    bgDiffs[2].GetComponent<SpriteRenderer>().sprite = null;
                    bgDiffs[2].SetActive(false);
                }
                break;
            case 3:
                if(tmpVal == 0) {
                    bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
                    bgDiffs[3].SetActive(true);
                } else if(tmpVal == 1) {
                    bgDiffs[3].GetComponent<SpriteRenderer>().sprite = null;
                    bgDiffs[3].SetActive(false);
                } else if(tmpVal == 2) {
                    bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
                    bgDiffs[3].SetActive(true);
                }
                break;
            }
        }
    }

    // 仕掛けNo.6.
    private void gimmick3() {
        // Moves to room 22 through the scene controller looked up by name.
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(22);
    }
}
