/*
 * Runs a six-slot rotating puzzle room followed by an item pickup. Each slot holds a value from 0
 * to 25, kept in gimmick flags 35 to 40 and shown with the diff sprite of the same index. Tap
 * areas 0 to 11 step the slots up or down, and tap 12 checks all six against ansNums. A match
 * saves the place flag as 1 and reveals bgDiffs[8] and tapAreas[13]. Tapping that area while the
 * flag is 1 calls itemGet(15); if it succeeds, the flag is saved as 2 and both are hidden.
 */
using UnityEngine;
using System.Collections;

public class place39 : MonoBehaviour {
	public int placeNo;//このplaceの部屋番号
	private int placeFlagNo;//このplaceのflag番号
	public GameObject placeObjects;//このplaceのすべてのオブジェクトの親
	private Sprite roombg;//背景
	public GameObject background;//背景オブジェクト
	public GameObject[] tapAreas;//部屋内のタップ可能エリアオブジェクト
	public GameObject[] bgDiffs;//ギミック等の絵
	/// <summary>
	/// Indices 0 to 25 are the slot pictures for each value; 26, 27 and 29 go to bgDiffs 6, 7 and
	/// 8, and 28 replaces 27 for a second after a wrong check.
	/// </summary>
	private Sprite[] bgDiffsImg=new Sprite[30];

	//移動ボタン場所
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	private int[] inputNums=new int[6];
	/// <summary>
	/// These are compared directly with the stored slot values, each of which stays in the range 0
	/// to 25.
	/// </summary>
	private int[] ansNums={3,16,22,15,19,20};

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		placeFlagNo=FlagController.Instance.flagNo[placeNo];

		roombg=Resources.Load<Sprite>("roomBG/place39/place39");
		background.GetComponent<SpriteRenderer>().sprite=roombg;
		
		for(int i=0;i<bgDiffsImg.Length;i++){
			string filename="roomBG/place39/place39diff"+i;
			bgDiffsImg[i]=Resources.Load<Sprite>(filename);
		}

		// The saved value is used directly as a sprite index, so it must stay within 0 to 29;
		// gimmick1's wrap to 0..25 keeps it there.
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[FlagController.Instance.gimmickFlagNo[35]];
		bgDiffs[1].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[FlagController.Instance.gimmickFlagNo[36]];
		bgDiffs[2].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[FlagController.Instance.gimmickFlagNo[37]];
		bgDiffs[3].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[FlagController.Instance.gimmickFlagNo[38]];
		bgDiffs[4].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[FlagController.Instance.gimmickFlagNo[39]];
		bgDiffs[5].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[FlagController.Instance.gimmickFlagNo[40]];
		bgDiffs[6].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[26];
		bgDiffs[7].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[27];
		bgDiffs[8].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[29];

		placeObjects.SetActive (true);

		//移動ボタン設定
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);

		if(placeFlagNo==0){
			inputNums[0]=FlagController.Instance.gimmickFlagNo[35];
			inputNums[1]=FlagController.Instance.gimmickFlagNo[36];
			inputNums[2]=FlagController.Instance.gimmickFlagNo[37];
			inputNums[3]=FlagController.Instance.gimmickFlagNo[38];
			inputNums[4]=FlagController.Instance.gimmickFlagNo[39];
			inputNums[5]=FlagController.Instance.gimmickFlagNo[40];
		}

		// Unsolved shows all taps and pictures, flag 1 leaves only bgDiffs[8] and tapAreas[13],
		// and flag 2 or higher hides them all. The two lines after these loops must come last to
		// override indices 8 and 13, so tapAreas[13] is off while the puzzle is unsolved.
		for(int i=0;i<tapAreas.Length;i++){
			tapAreas[i].SetActive(placeFlagNo==0);
		}

		for(int i=0;i<bgDiffs.Length;i++){
			bgDiffs[i].SetActive(placeFlagNo==0);
		}
		bgDiffs[8].SetActive(placeFlagNo==1);
		tapAreas[13].SetActive(placeFlagNo==1);

	}

	public void EndPlace(){
		placeObjects.SetActive (false);
		background.GetComponent<SpriteRenderer>().sprite=null;
		Resources.UnloadAsset(roombg);
		for(int i=0;i<bgDiffs.Length;i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite=null;
		}
		// All 30 loaded sprites are unloaded, including the ones not currently shown on any
		// renderer.
		for(int i=0;i<bgDiffsImg.Length;i++){
			Resources.UnloadAsset(bgDiffsImg[i]);
		}

		Resources.UnloadUnusedAssets();
	}

	public void doGimmick(GameObject _obj){
		int obnum=-1;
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
			gimmick1(10);
			break;
		case 11:
			gimmick1(11);
			break;
		case 12:
			gimmick2();
			break;
		case 13:
			gimmick3();
			break;
		default:
			break;
		}
	}

	//ギミック1
	private void gimmick1(int _val){
		// Taps come in pairs per slot: _val/2 is integer division, so taps 4 and 5 both drive slot
		// 2 and flag 37. Even taps add one and odd taps subtract one, wrapping 25 to 0 and 0 to
		// 25.
		int tmp=FlagController.Instance.gimmickFlagNo[35+Mathf.FloorToInt(_val/2)];
		if(_val%2==0){
			if(tmp==25){
				tmp=0;
			}else{
				tmp++;
			}
		}else{
			if(tmp==0){
				tmp=25;
			}else{
				tmp--;
			}
		}
		// The flag, inputNums and the sprite are updated together, so the saved value, the checked
		// value and the picture stay the same. There is no placeFlagNo test here; it depends on
		// the tap areas being hidden once the puzzle is solved.
		FlagController.Instance.saveGimmickFlag(35+Mathf.FloorToInt(_val/2),tmp);
		inputNums[Mathf.FloorToInt(_val/2)]=tmp;
		bgDiffs[Mathf.FloorToInt(_val/2)].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[tmp];
		SoundController.Instance.PlaySE("go-piece1");
	}
	//スピーカー
	private void gimmick2(){
		if(placeFlagNo==0){
			SoundController.Instance.PlaySE ("go-piece1");
			checkAns();
		}
	}

	private void checkAns(){
		if(placeFlagNo==0){
			int maru=0;
			// Every tap is off until StartDelay or StartDelay2 turns the right ones back on.
			for(int i=0;i<tapAreas.Length;i++){
				tapAreas[i].SetActive(false);
			}
			for(int i=0;i<ansNums.Length;i++){
				if(inputNums[i]==ansNums[i]){
					maru++;
				}
			}
			if(maru==6){
				placeFlagNo=1;
				FlagController.Instance.saveFlag(placeNo,placeFlagNo);
				SoundController.Instance.PlaySE("itemgetsea");
				StartCoroutine("StartDelay",1f);
			}else{
				bgDiffs[7].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[28];
				StartCoroutine("StartDelay2",1f);
			}
		}
	}

	IEnumerator StartDelay(float _val){
		// The bgDiffs[7] sprite is cleared at once, before the one-second wait.
		bgDiffs[7].GetComponent<SpriteRenderer>().sprite=null;
		yield return new WaitForSeconds(_val);
		SoundController.Instance.PlaySE("key-in1");

		for(int i=0;i<bgDiffs.Length;i++){
			bgDiffs[i].SetActive(false);
		}
		// This comes after the loop that hides everything, so this picture stays visible.
		bgDiffs[8].SetActive(true);
		tapAreas[13].SetActive(true);
		yield return 0;
	}

	IEnumerator StartDelay2(float _val){
		yield return new WaitForSeconds(_val);
		bgDiffs[7].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[27];
		for(int i=0;i<tapAreas.Length;i++){
			tapAreas[i].SetActive(true);
		}
		// Turning every tap area back on also enables tapAreas[13], so it is turned off again
		// until the puzzle is solved.
		tapAreas[13].SetActive(false);
		yield return 0;
	}

	//彫像
	void gimmick3 () {
		if(placeFlagNo==1){
			// If itemGet returns false, the flag stays 1 and the area can be tapped again.
			if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(15)){//アイテムID15
				placeFlagNo=2;
				FlagController.Instance.saveFlag(placeNo,placeFlagNo);
				bgDiffs[8].SetActive(false);
				tapAreas[13].SetActive(false);
			}
		}
	}

}
