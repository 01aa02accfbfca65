/*
 * Runs a four-slot lock in which each slot cycles through four positions, kept in gimmick flags 13
 * to 16. The 16 images form four blocks of four, one block per slot, so slot k at value v shows
 * image 4k + v. Tap areas 0 to 7 step the slots in up/down pairs, area 8 checks the code, and a
 * match saves stage 1 and after one second calls GamesceneController.MovePlace(10). StartPlace
 * shows every control whatever the stage; the confirm and check steps act only in stage 0.
 */
using UnityEngine;
using System.Collections;

public class place43 : MonoBehaviour
{
	public int placeNo;
	public GameObject placeObjects;
	private Sprite roombg;
	public GameObject background;
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	/// <summary>
	/// Entries 4k to 4k+3 belong to slot k, one for each of its four positions.
	/// </summary>
	private Sprite[] bgDiffsImg = new Sprite[16];
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;
	
	//進行状態
	private int placeFlagNo;
	//入力された番号
	private int[] inputNums = new int[4];
	//正解の番号
	private int[] ansNums = new int[4]{3,1,0,2};
	
	
	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}
	public void StartPlace()
	{
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		//背景読み込み
		roombg = Resources.Load<Sprite>("roomBG/place43/place43");
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		//差分画像読み込み
		for(int i=0; i<bgDiffsImg.Length; i++){
			string path = "roomBG/place43/place43diff"+i;
			bgDiffsImg[i] = Resources.Load<Sprite>(path);
		}
		
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[13]];
		// The added offset selects each slot's own block; for example, slot 1 at value 2 shows
		// image 6.
		bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[14]+4];
		bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[15]+8];
		bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[16]+12];
		//転送用GameObject設定
		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
		//計算用変数
		if(placeFlagNo == 0){
			inputNums[0] = FlagController.Instance.gimmickFlagNo[13];
			inputNums[1] = FlagController.Instance.gimmickFlagNo[14];
			inputNums[2] = FlagController.Instance.gimmickFlagNo[15];
			inputNums[3] = FlagController.Instance.gimmickFlagNo[16];
		}
		
		//GameObjectの表示設定
		for(int i=0; i<tapAreas.Length; i++){
			tapAreas[i].SetActive(true);
		}
		for(int i=0; i<bgDiffs.Length; i++){
			bgDiffs[i].SetActive(true);
		}
	}
	public void EndPlace()
	{
		placeObjects.SetActive(false);
		
		//素材を破棄する処理
		background.GetComponent<SpriteRenderer>().sprite = null;
		// Renderers drop their sprites first, then each loaded sprite is unloaded and
		// UnloadUnusedAssets sweeps whatever is left unreferenced.
		Resources.UnloadAsset(roombg);
		for(int i=0; i<bgDiffs.Length; i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
		}
		for(int i=0; i<bgDiffsImg.Length; i++){
			Resources.UnloadAsset(bgDiffsImg[i]);
		}
		Resources.UnloadUnusedAssets();
	}
	public void doGimmick(GameObject _obj)
	{
		int nameNo = -1;
		// The loop does not stop at a match, so a repeated name resolves to the later index; an
		// unknown name leaves -1 and nothing runs.
		for (int i=0; i<tapAreas.Length; i++){
			if (tapAreas[i].name == _obj.name) nameNo = i;
		}
		switch(nameNo){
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
			gimmick1(4);
			break;
		case 5:
			gimmick1(5);
			break;
		case 6:
			gimmick1(6);
			break;
		case 7:
			gimmick1(7);
			break;
		case 8:
			gimmick2();
			break;
		}
	}
	//マルチタップの番号を変更する処理
	private void gimmick1(int _val)
	{	//0,1が一つ目の番号、2,3が二つ目、

		// Values wrap between 3 and 0. For example, tap 4 raises slot 2 (flag 15) from 3 to 0, and
		// its image becomes 0 + 2×4 = 8.
		int nowval = FlagController.Instance.gimmickFlagNo[13+Mathf.FloorToInt(_val/2)];
		if(_val%2 == 0){
			if (nowval == 3) {
				nowval = 0;
			} else {
				nowval++;
			}
		}else{
			if (nowval == 0) {
				nowval = 3;
			} else {
				nowval--;
			}
		}
		//データ保存
		FlagController.Instance.saveGimmickFlag(13+Mathf.FloorToInt(_val/2), nowval);
		inputNums[Mathf.FloorToInt(_val/2)] = nowval;
		//表記変更
		bgDiffs[Mathf.FloorToInt(_val/2)].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[nowval + (Mathf.FloorToInt(_val/2)*4)];
		//SE再生
		SoundController.Instance.PlaySE("go-piece1");
	}
	//答えと照らし合わせ
	private void gimmick2()
	{
		if(placeFlagNo == 0){
			//SE再生
			SoundController.Instance.PlaySE("go-piece1");
			
			checkAns();
		}
	}
	//答えと照らし合わせ
	private void checkAns()
	{
		if(placeFlagNo == 0){
			// Taps are blocked during the check; on a miss, all of them, including the confirm
			// tap, are turned back on.
			int ansCnt = 0;
			//クリック防止
			for(int i=0; i<tapAreas.Length; i++){
				tapAreas[i].SetActive(false);
			}
			//チェック
			for(int i=0; i<ansNums.Length; i++){
				if(inputNums[i] == ansNums[i]){
					ansCnt++;
				}
			}
			//正解のとき
			if(ansCnt == 4){
				// The stage is saved before the wait, so the solved state is kept even if the move
				// never happens.
				placeFlagNo = 1;
				FlagController.Instance.saveFlag(placeNo, placeFlagNo);
				//SE再生
				SoundController.Instance.PlaySE("itemgetsea");
				// StartDelay is found by name; after the one-second wait it plays a sound and
				// moves the game to place 10.
				StartCoroutine("StartDelay", 1.0f);
				
			}else{
				//クリック防止解除
				for(int i=0; i<tapAreas.Length; i++){
					tapAreas[i].SetActive(true);
				}
			}
		}
	}
	//正解後に少し止めるタイミング
	IEnumerator StartDelay(float _val){
		//time秒(引数)待機する
		yield return new WaitForSeconds(_val);
		//SE再生
		SoundController.Instance.PlaySE("key-in1");
		//place移動
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(10);
	}
}
