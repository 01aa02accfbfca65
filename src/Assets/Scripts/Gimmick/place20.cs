/*
 * Sets up and tears down one room screen. Its look depends on the shared puzzle flags 5 to 8, and
 * its two tap areas lead to other rooms. StartPlace loads the room background and eight overlay
 * sprites from Resources, then picks one sprite or none for each of the four overlays from its
 * flag. It then shows the panel, registers the three move targets on the MoveBtn object and
 * decides which objects are visible. doGimmick maps a tapped object to a tap area index and moves
 * to room 21 or 23. EndPlace hides the panel and releases what StartPlace loaded, so the two are
 * expected to run in pairs.
 */
using UnityEngine;

public class place20 : MonoBehaviour {
    public int placeNo;
    public GameObject placeObjects;
	private Sprite roombg;
    public GameObject background;

    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    /// <summary>
    /// Filled in StartPlace from the paths place20diff0 to place20diff7; overlay k uses images 2k
    /// and 2k+1, so overlay 1 uses image 2 or 3.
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
        roombg = Resources.Load<Sprite>("roomBG/place20/place20");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
		// 仕掛け別背景画像を取得.
        for(int i=0; i < bgDiffsImg.Length; i++) {
            string imgStr = "roomBG/place20/place20diff" + i;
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
        for(int i=0; i < tapAreas.Length; i++) {
            tapAreas[i].SetActive(false);
        }
        for(int i=0; i < bgDiffs.Length; i++) {
            bgDiffs[i].SetActive(false);
        }
        // 各仕掛け設定.
        // 仕掛けNo1.
        tapAreas[0].SetActive(true);
        // 仕掛けNo2.
        tapAreas[1].SetActive(true);
        // 仕掛けNo3.
        if(FlagController.Instance.gimmickFlagNo[5] != 1) {
            bgDiffs[0].SetActive(true);
        }
        // 仕掛けNo4.
        if(FlagController.Instance.gimmickFlagNo[6] != 2) {
            bgDiffs[1].SetActive(true);
        }
        // 仕掛けNo5.
        if(FlagController.Instance.gimmickFlagNo[7] != 2) {
            bgDiffs[2].SetActive(true);
        }
        // 仕掛けNo6.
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
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
            Resources.UnloadAsset(bgDiffsImg[i]);
        }
        // ヒエラルキー上存在する、使われないAsset (scene, gameobject以外) を全て解放する.
        Resources.UnloadUnusedAssets();
    }
    
    public void doGimmick(GameObject _obj) {
        int selectNo       = -1;
        // The loop does not stop at a match, so if two tap areas shared a name the later index
        // would win; selectNo stays -1 when nothing matches and the switch then does nothing.
        for(int i=0; i < tapAreas.Length; i++) {
            if(tapAreas[i].name == _obj.name) {
                selectNo = i;
            }
        }
        switch(selectNo) {
        case 0:
            gimmick1();
            break;
        case 1:
            gimmick2();
            break;
        }
    }
    
    // 仕掛けNo.1.
    private void gimmick1() {
        // Switches rooms through the GamesceneController looked up by name in the scene.
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(21);
    }
    
    // 仕掛けNo.2.
    private void gimmick2() {
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(23);
    }
}
