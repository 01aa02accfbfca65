/*
 * Runs a five-slot number lock with a separate confirm tap, followed by two pickups taken from the
 * same spot. The slots hold 0 to 25 in gimmick flags 30 to 34: tap areas 0 to 9 step them, area 10
 * checks the code, and area 11 hands out items. Progress runs from 0 (locked) through 1 and 2
 * (pickups left) to 3 (done); it is saved per place and read back by StartPlace. StartPlace must
 * run first to set placeFlagNo and inputNums, and EndPlace unloads every image it loaded.
 */
using UnityEngine;
using System.Collections;

public class place41 : MonoBehaviour
{
	public int placeNo;
	public GameObject placeObjects;
	private Sprite roombg;
	public GameObject background;
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	/// <summary>
	/// Entries 0 to 25 are digit images; 26 and 27 are the two looks of the pickup spot, before and
	/// after the first item is taken.
	/// </summary>
	private Sprite[] bgDiffsImg = new Sprite[28];
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;
	
	//進行状態
	private int placeFlagNo;
	//入力された番号
	private int[] inputNums = new int[5];
	//正解の番号
	private int[] ansNums = new int[5]{24,19,21,11,10};
	
	
	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}
	public void StartPlace()
	{
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		//背景読み込み
		if( placeFlagNo == 0 ){
			roombg = Resources.Load<Sprite>("roomBG/place41/place41a");
		}else{
			roombg = Resources.Load<Sprite>("roomBG/place41/place41");
		}
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		//差分画像読み込み
		for(int i=0; i<bgDiffsImg.Length; i++){
			// The digit images come from the place42 set. The loop fills all 28 entries, and the
			// next two lines then replace entries 26 and 27 with this place's own images.
			string path = "roomBG/place42/place42diff"+i;
			bgDiffsImg[i] = Resources.Load<Sprite>(path);
		}
		bgDiffsImg[26] = Resources.Load<Sprite>("roomBG/place41/place41diff0");
		bgDiffsImg[27] = Resources.Load<Sprite>("roomBG/place41/place41diff1");
		// Stage 3 sets no pickup image, which is harmless because bgDiffs[5] stays hidden in that
		// stage.
		if(placeFlagNo == 1){
			bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[26];
		}else if(placeFlagNo == 2){
			bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[27];
		}
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[30]];
		bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[31]];
		bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[32]];
		bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[33]];
		bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[34]];
		//転送用GameObject設定
		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
		//計算用変数
		if(placeFlagNo == 0){
			inputNums[0] = FlagController.Instance.gimmickFlagNo[30];
			inputNums[1] = FlagController.Instance.gimmickFlagNo[31];
			inputNums[2] = FlagController.Instance.gimmickFlagNo[32];
			inputNums[3] = FlagController.Instance.gimmickFlagNo[33];
			inputNums[4] = FlagController.Instance.gimmickFlagNo[34];
		}
		
		//GameObjectの表示設定
		for(int i=0; i<tapAreas.Length; i++){
			tapAreas[i].SetActive(false);
		}
		for(int i=0; i<bgDiffs.Length; i++){
			bgDiffs[i].SetActive(false);
		}
		//進行状態ごとの表示設定
		if(placeFlagNo == 0){
			// Stage 0 shows tap areas 0 to 10 and the five slot images, leaving pickup area 11 and
			// bgDiffs[5] hidden; stages 1 and 2 show only the pickup.
			for(int i=0; i<11; i++){
				tapAreas[i].SetActive(true);
			}
			for(int i=0; i<5; i++){
				bgDiffs[i].SetActive(true);
			}
		}else if(placeFlagNo == 1){
			bgDiffs[5].SetActive(true);
			tapAreas[11].SetActive(true);
		}else if(placeFlagNo == 2){
			bgDiffs[5].SetActive(true);
			tapAreas[11].SetActive(true);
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
		for (int i=0; i<tapAreas.Length; i++){
			// The loop does not stop at a match, so a repeated name resolves to the later index;
			// an unknown name leaves -1 and nothing runs.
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
			gimmick1(8);
			break;
		case 9:
			gimmick1(9);
			break;
		case 10:
			gimmick2();
			break;
		case 11:
			gimmick3();
			break;
		}
	}
	//マルチタップの番号を変更する処理
	private void gimmick1(int _val)
	{	//0,1が一つ目の番号、2,3が二つ目、

		// Changing a digit does not check the code; a guess is judged only when area 10 is tapped.
		// For example, index 7 lowers slot 3 (flag 33) and turns 0 into 25.
		int nowval = FlagController.Instance.gimmickFlagNo[30+Mathf.FloorToInt(_val/2)];
		if(_val%2 == 0){
			if (nowval == 25) {
				nowval = 0;
			} else {
				nowval++;
			}
		}else{
			if (nowval == 0) {
				nowval = 25;
			} else {
				nowval--;
			}
		}
		//データ保存
		FlagController.Instance.saveGimmickFlag(30+Mathf.FloorToInt(_val/2), nowval);
		inputNums[Mathf.FloorToInt(_val/2)] = nowval;
		//表記変更
		bgDiffs[Mathf.FloorToInt(_val/2)].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[nowval];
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
		// All taps are blocked during the check; on a miss, every area but the last comes back, so
		// the confirm tap returns together with the digits.
		if(placeFlagNo == 0){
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
			if(ansCnt == 5){
				// The stage is saved before the one-second delay, so the opened state survives
				// leaving during the wait.
				placeFlagNo = 1;
				FlagController.Instance.saveFlag(placeNo, placeFlagNo);
				//SE再生
				SoundController.Instance.PlaySE("itemgetsea");
				// StartDelay is started by its name string, so it must keep that name.
				StartCoroutine("StartDelay", 1.0f);
				
			}else{
				//クリック防止解除
				for(int i=0; i<tapAreas.Length-1; i++){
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
		//表記もろもろ変更
		for(int i=0; i<bgDiffs.Length; i++){
			bgDiffs[i].SetActive(false);
		}
		//背景読み込み
		roombg = Resources.Load<Sprite>("roomBG/place41/place41");
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		// The pickup's first image is set here because StartPlace assigns it only for stages 1 and
		// 2, and this visit began in stage 0.
		bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[26];
		bgDiffs[5].SetActive(true);
		tapAreas[11].SetActive(true);
	}
	//エアダスター、雲取得処理
	private void gimmick3()
	{
		// Each successful itemGet advances one stage: item 13 switches the spot to its second
		// image, and item 14 hides it. A false return leaves the stage unchanged.
		if(placeFlagNo == 1){
			//アイテム空きチェック
			if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(13)){
				placeFlagNo = 2;
				FlagController.Instance.saveFlag(placeNo, placeFlagNo);
				//表記もろもろ変更
				bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[27];
			}
		}else if(placeFlagNo == 2){
			//アイテム空きチェック
			if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(14)){
				placeFlagNo = 3;
				FlagController.Instance.saveFlag(placeNo, placeFlagNo);
				//表記もろもろ変更
				bgDiffs[5].SetActive(false);
				tapAreas[11].SetActive(false);
			}
		}
	}
}
