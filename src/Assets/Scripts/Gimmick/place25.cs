/*
 * Runs a four-digit code lock followed by an item pickup, driven by this room's flag: 0 while the
 * code is unsolved, 1 once solved, 2 after the item is taken. While the flag is 0, each of tap
 * areas 0 to 3 cycles one digit from 0 to 3, saves it into gimmickFlagNo 0 to 3 and redraws it.
 * checkAns then compares all four digits with ansNums. A full match saves flag 1 and, after a
 * one-second coroutine, switches to the opened background and shows tap area 4, which gives item
 * 5. StartPlace rebuilds whichever stage the saved flags describe.
 */
using UnityEngine;
using System.Collections;

public class place25 : MonoBehaviour {
    public int placeNo;
    public GameObject placeObjects;
    private Sprite roombg;
    public GameObject background;

    /// <summary>
    /// Images 0 to 15 are the digits, four per position, and image 16 belongs to the last-stage
    /// overlay; position d showing value v uses index v + 4 * d, so position 2 at value 3 uses
    /// image 11.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[17];
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    
    private int    placeFlagNo;
    private int[]  inputNums = new int[4];
    /// <summary>
    /// Expected values for positions 0 to 3; checkAns needs all four to match.
    /// </summary>
    private int[]  ansNums   = {3, 2, 0, 1};

    public void InitialSetup() {
        placeObjects.SetActive(false);
    }

    public void StartPlace() {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];
        // 部屋の背景をロード.
        if(placeFlagNo == 0) {
            roombg = Resources.Load<Sprite>("roomBG/place25/place25");
        } else {
            roombg = Resources.Load<Sprite>("roomBG/place25/place25a");
        }
        background.GetComponent<SpriteRenderer>().sprite = roombg;

		// 仕掛け別背景画像を取得.
        for(int i=0; i < bgDiffsImg.Length; i++) {
            string imgStr = "roomBG/place25/place25diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(imgStr);
        }
        // 現在のpassワード設定画像をロード.
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[0]];
        bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[(FlagController.Instance.gimmickFlagNo[1] + 4)];
        bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[(FlagController.Instance.gimmickFlagNo[2] + 8)];
        bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[(FlagController.Instance.gimmickFlagNo[3] + 12)];
        bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[16];
        
        // パネル作成.
        placeObjects.SetActive(true);

        // 移動用ボタンに移動先を登録.
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        
        // 名前入力欄の初期設定.
        if(placeFlagNo == 0) {
            inputNums[0] = FlagController.Instance.gimmickFlagNo[0];
            inputNums[1] = FlagController.Instance.gimmickFlagNo[1];
            inputNums[2] = FlagController.Instance.gimmickFlagNo[2];
            inputNums[3] = FlagController.Instance.gimmickFlagNo[3];
        }
        // 各画像の表示状態設定.
        for(int i=0; i < tapAreas.Length; i++) {
            tapAreas[i].SetActive(false);
        }
        for(int i=0; i < bgDiffs.Length; i++) {
            bgDiffs[i].SetActive(false);
        }
        // 数字入力設定.
        if(placeFlagNo == 0) {
            for(int i=0; i < 4; i++) {
                tapAreas[i].SetActive(true);
            }
            for(int i=0; i < 4; i++) {
                bgDiffs[i].SetActive(true);
            }
        } else if(placeFlagNo == 1) {
            tapAreas[4].SetActive(true);
            bgDiffs[4].SetActive(true);
        }
    }
    
    public void EndPlace() {
        // パネルを非表示.
        placeObjects.SetActive(false);
        // 背景画像を元に戻す.
        background.GetComponent<SpriteRenderer>().sprite = null;
        // ロードした画像を破棄する.
        Resources.UnloadAsset(roombg);
        // 名前を元に戻す.
        for(int i=0; i < bgDiffs.Length; i++) {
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
        for (int i = 0; i < tapAreas.Length; i++) {
            if (tapAreas [i].name == _obj.name) {
                selectNo = i;
            }
        }
        switch (selectNo) {
        case 0:
            gimmick1(0);
            break;
        case 1:
            gimmick1(1);
            break;
        case 2:
            gimmick1(2);
            break;
        case 3:
            gimmick1(3);
            break;
        case 4:
            gimmick2();
            break;
        }
    }
    
	// 仕掛けNo.1~4.
    private void gimmick1(int _val) {
        if(placeFlagNo == 0) {
            // Values wrap 0, 1, 2, 3, 0.
            if(inputNums[_val] == 3) {
                inputNums[_val] = 0;
            } else {
                inputNums[_val] = inputNums[_val] + 1;
            }
            FlagController.Instance.saveGimmickFlag(_val, inputNums[_val]);
            // The sprite index reads the value back from gimmickFlagNo after saving, so it relies
            // on saveGimmickFlag having stored it there.
            bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[(FlagController.Instance.gimmickFlagNo[_val] + (_val * 4))];
            SoundController.Instance.PlaySE("go-piece1");
            checkAns();
        }
    }

    private void checkAns() {
        if(placeFlagNo == 0) {
            int cnt = 0;
            for(int j=0; j < 4; j++) {
                // The digit tap areas are off while checking and come back only after a miss, so
                // on success no digit can change during the delay before the opened view appears.
                tapAreas[j].SetActive(false);
            }
            for(int i=0; i < ansNums.Length; i++) {
                if(inputNums[i] == ansNums[i]) {
                    cnt++;
                }
            }
            if(cnt == 4) {
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                SoundController.Instance.PlaySE("itemgetsea");
                // The coroutine is started by its name string, so renaming StartDelay would stop
                // this call from finding it.
                StartCoroutine("StartDelay", 1.0f);
            } else {
                for(int i=0; i < 4; i++) {
                    tapAreas[i].SetActive(true);
                }
            }
        }
    }
    
    IEnumerator StartDelay(float _val) {
        yield return new WaitForSeconds(_val);
        SoundController.Instance.PlaySE("key-in1");
        for(int i=0; i < bgDiffs.Length; i++) {
            bgDiffs[i].SetActive(false);
        }
        // Loads the same opened background that StartPlace uses for a nonzero flag, so the room
        // looks the same on the next visit.
        roombg = Resources.Load<Sprite>("roomBG/place25/place25a");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        bgDiffs[4].SetActive(true);
        tapAreas[4].SetActive(true);
    }

	// 仕掛けNo.5.
    private void gimmick2() {
        // Needs the solved state and a successful itemGet; otherwise nothing changes and the tap
        // area stays.
        if(placeFlagNo == 1 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(5)) {
            placeFlagNo = 2;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            bgDiffs[4].SetActive(false);
            tapAreas[4].SetActive(false);
        }
    }
}
