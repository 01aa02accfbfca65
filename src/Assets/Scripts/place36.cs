/*
 * Runs a button-sequence puzzle room. StartPlace loads the room's sprites, sets up the move
 * buttons and restores up to six saved presses from gimmick flags 17 to 22. doGimmick sends taps
 * either to a press or to the check button, and checkAns compares the six presses with ansNums. A
 * wrong answer clears the saved presses and reopens the tap areas. A right one saves the place
 * flag as 1 and moves to place 35 after a second, and EndPlace drops the sprites that StartPlace
 * loaded.
 */
using UnityEngine;
using System.Collections;

public class place36 : MonoBehaviour {
	public int placeNo;//このplaceの部屋番号
	private int placeFlagNo;//このplaceのflag番号
	public GameObject placeObjects;//このplaceのすべてのオブジェクトの親
	private Sprite roombg;//背景
	public GameObject background;//背景オブジェクト
	public GameObject[] tapAreas;//部屋内のタップ可能エリアオブジェクト
	public GameObject[] bgDiffs;//ギミック等の絵
	/// <summary>
	/// The five sprites from place36diff0 to place36diff4; the same index is used on bgDiffs, so it
	/// needs at least five entries.
	/// </summary>
	private Sprite[] bgDiffsImg=new Sprite[5];

	//移動ボタン場所
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	/// <summary>
	/// Each entry is a pressed button index plus one, so 0 means that slot has no press yet.
	/// </summary>
	private int[] inputNums=new int[6];
	/// <summary>
	/// These are button indices, not stored values: checkAns adds 1 before comparing, so the stored
	/// sequence must be 2,3,4,2,4,3.
	/// </summary>
	private int[] ansNums={1,2,3,1,3,2};
	private int inputCnt;

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		placeFlagNo=FlagController.Instance.flagNo[placeNo];

		roombg=Resources.Load<Sprite>("roomBG/place36/place36");
		background.GetComponent<SpriteRenderer>().sprite=roombg;
		
		for(int i=0;i<bgDiffsImg.Length;i++){
			string filename="roomBG/place36/place36diff"+i;
			bgDiffsImg[i]=Resources.Load<Sprite>(filename);
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[i];
		}

		placeObjects.SetActive (true);

		//移動ボタン設定
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);

		// Saved presses are read back only while the puzzle is unsolved, so leaving and
		// re-entering keeps a partial sequence.
		if(placeFlagNo==0){
			inputNums[0]=FlagController.Instance.gimmickFlagNo[17];
			inputNums[1]=FlagController.Instance.gimmickFlagNo[18];
			inputNums[2]=FlagController.Instance.gimmickFlagNo[19];
			inputNums[3]=FlagController.Instance.gimmickFlagNo[20];
			inputNums[4]=FlagController.Instance.gimmickFlagNo[21];
			inputNums[5]=FlagController.Instance.gimmickFlagNo[22];
		}

		// inputCnt is rebuilt from the non-zero entries; for example, saved values 2,3,0,0,0,0
		// give 2, so the next press goes to flag 19.
		inputCnt=0;
		for(int i=0;i<inputNums.Length;i++){
			if(inputNums[i]>0){
				inputCnt++;
			}
		}

		for(int i=0;i<bgDiffs.Length;i++){
			bgDiffs[i].SetActive(false);
		}

	}

	public void EndPlace(){
		placeObjects.SetActive (false);
		background.GetComponent<SpriteRenderer>().sprite=null;
		Resources.UnloadAsset(roombg);
		for(int i=0;i<bgDiffs.Length;i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite=null;
			Resources.UnloadAsset(bgDiffsImg[i]);
		}

		Resources.UnloadUnusedAssets();
	}

	public void doGimmick(GameObject _obj){
		int obnum=-1;
		// Tap areas are matched by name; if two share a name the last index wins, and an unknown
		// name leaves -1, which does nothing.
		for(int i=0;i<tapAreas.Length;i++){
			if(tapAreas[i].name==_obj.name){
				obnum=i;
			}
		}

		switch(obnum){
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
		default:
			break;
		}
	}

	//ギミック1
	private void gimmick1(int _val){
		if(placeFlagNo==0){
			SoundController.Instance.PlaySE ("go-piece1");
			// The counter grows before the slot is chosen, so press n goes to slot n-1 and flag
			// 16+n; a seventh press raises it to 7 without storing anything, which makes checkAns
			// fail.
			inputCnt++;
			if(inputCnt<7){
				FlagController.Instance.saveGimmickFlag(17+inputCnt-1,_val+1);//0は未入力なので1足して保存
				inputNums[inputCnt-1]=_val+1;
			}
			// The pressed button's picture shows for 0.05 seconds, until StartDelay2 hides every
			// bgDiffs entry.
			bgDiffs[_val].SetActive(true);
			StartCoroutine("StartDelay2",0.05f);
		}
	}

	//チェックボタン
	private void gimmick2(){
		if(placeFlagNo==0){
			SoundController.Instance.PlaySE ("go-piece1");
			bgDiffs[4].SetActive(true);
			checkAns();
		}
	}

	private void checkAns(){
		if(placeFlagNo==0){
			int maru=0;
			// Taps are turned off while checking and stay off after a correct answer.
			for(int i=0;i<tapAreas.Length;i++){
				tapAreas[i].SetActive(false);
			}
			for(int i=0;i<ansNums.Length;i++){
				if(inputNums[i]==ansNums[i]+1){
					maru++;
				}
			}
			// Both tests are needed: six matching slots still count as wrong if more than six
			// presses were made.
			if(maru==6 && inputCnt==6){
				placeFlagNo=1;
				FlagController.Instance.saveFlag(placeNo,placeFlagNo);
				SoundController.Instance.PlaySE("itemgetsea");
				StartCoroutine("StartDelay2",0.05f);
				StartCoroutine("StartDelay",1f);
			}else{
				// A wrong answer clears both the saved flags and the in-memory inputs, so the next
				// attempt starts again at slot 0 and flag 17.
				for(int i=0;i<inputNums.Length;i++){
					FlagController.Instance.saveGimmickFlag(17+i,0);
					inputNums[i]=0;
				}
				inputCnt=0;
				for(int i=0;i<tapAreas.Length;i++){
					tapAreas[i].SetActive(true);
				}
				StartCoroutine("StartDelay2",0.05f);
			}
		}

	}

	IEnumerator StartDelay(float _val){
		yield return new WaitForSeconds(_val);
		SoundController.Instance.PlaySE("key-in1");
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(35);
		yield return 0;
	}

	IEnumerator StartDelay2(float _val){
		yield return new WaitForSeconds(_val);
		for(int i=0;i<bgDiffs.Length;i++){
			bgDiffs[i].SetActive(false);
		}
		yield return 0;
	}

}
