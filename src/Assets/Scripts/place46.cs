/*
 * Runs a four-dial combination puzzle in which each dial value (0–25) is kept in gimmick flags
 * 43–46 and shown by swapping in one of 26 preloaded overlay sprites. StartPlace loads the
 * background and overlays, restores the dials and enables the taps. doGimmick maps a tapped object
 * either to a dial step or to a move to place 47, and gimmick1 steps a dial, saves it and calls
 * checkAns. When all four dials match ansNums, the place flag becomes 1 and a coroutine moves to
 * place 0 after one second. EndPlace clears the sprites and unloads what StartPlace loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class place46 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;
	private Sprite roombg;
	public GameObject background;

	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	private int placeFlagNo;
	private Sprite[] bgDiffsImg = new Sprite[26];

	/// <summary>
	/// Current dial values, indexed 0–3 like bgDiffs. They are only filled while the place flag is
	/// 0, which is also the only state in which checkAns compares them.
	/// </summary>
	private int[] inputNums = new int[4];
	/// <summary>
	/// Target value for each dial. All four must match at once for the puzzle to count as solved.
	/// </summary>
	private int[] ansNums = new int[]{20,0,7,18};

	public void InitialSetup (){
		placeObjects.SetActive(false);
	}
	public void StartPlace(){
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		roombg = Resources.Load<Sprite>("roomBG/place46/place46");
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		// Index n of bgDiffsImg is the sprite for dial value n, so the 26 entries cover the full
		// 0–25 range that gimmick1 wraps within.
		for(int i =0; i < bgDiffsImg.Length;i++){
			string path = "roomBG/place42/place42diff" + i;
			bgDiffsImg[i] = Resources.Load<Sprite>(path);
		}
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[43]];
		bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[44]];
		bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[45]];
		bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.gimmickFlagNo[46]];
		
		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
	
		// Once the puzzle is solved (flag not 0), inputNums is left untouched and checkAns does
		// nothing.
		if (placeFlagNo == 0) {
			inputNums[0] = FlagController.Instance.gimmickFlagNo[43];
			inputNums[1] = FlagController.Instance.gimmickFlagNo[44];
			inputNums[2] = FlagController.Instance.gimmickFlagNo[45];
			inputNums[3] = FlagController.Instance.gimmickFlagNo[46];
		}
		for(int i = 0;i < tapAreas.Length;i++){
			tapAreas[i].SetActive(true);
		}
		for(int i = 0;i < bgDiffs.Length;i++){
			bgDiffs[i].SetActive(true);
		}
	}
	public void EndPlace(){
		placeObjects.SetActive(false);
		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);
		for(int i = 0; i < bgDiffs.Length; i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
		}
		for(int i = 0; i < bgDiffsImg.Length;i++){
			Resources.UnloadAsset(bgDiffsImg[i]);
		}
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Finds the tapped object by name among tapAreas. If names repeat, the last match wins, and an
	/// unmatched name leaves -1, which does nothing. Areas 0–7 step dials and area 8 moves to place
	/// 47.
	/// </summary>
	public void doGimmick(GameObject _obj){
		int checkObjNo = -1;
		for(int i = 0; i < tapAreas.Length; i++){
			if (tapAreas[i].name == _obj.name){
				checkObjNo = i;
			}
		}

		switch(checkObjNo){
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
			default:
				break;
		}
	}

	/// <summary>
	/// Each dial has two tap areas: an even _val steps up, an odd one steps down, and the dial is
	/// _val/2 rounded down. For example, _val 3 targets dial 1 (flag 44) and wraps 0 to 25, while
	/// _val 2 wraps 25 to 0.
	/// </summary>
	private void gimmick1(int _val){
		int changeNo = FlagController.Instance.gimmickFlagNo[43+Mathf.FloorToInt((float)_val/2)];
		if(_val % 2 == 0){
			if(changeNo == 25){
				changeNo = 0;
			}else{
				changeNo++;
			}
		}else{
			if(changeNo == 0){
				changeNo = 25;
			}else{
				changeNo--;
			}
		}

		FlagController.Instance.saveGimmickFlag(43+Mathf.FloorToInt((float)_val/2),changeNo);
		inputNums[Mathf.FloorToInt((float)_val/2)] = changeNo;
		bgDiffs[Mathf.FloorToInt((float)_val/2)].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[changeNo];

		SoundController.Instance.PlaySE("go-piece1");
		checkAns();
	}

	/// <summary>
	/// Tap areas are disabled during the check so they stay off after a correct answer. Any
	/// mismatch turns them back on.
	/// </summary>
	private void checkAns(){
		if(placeFlagNo == 0){
			int correctNums = 0;
			for(int i = 0; i < tapAreas.Length; i++){
				tapAreas[i].SetActive(false);
			}
			for(int i = 0; i <  ansNums.Length; i++){
				if(inputNums[i] == ansNums[i]){
					correctNums++;
				}
			}
			if(correctNums == 4){
				placeFlagNo = 1;
				FlagController.Instance.saveFlag(placeNo,placeFlagNo);
				SoundController.Instance.PlaySE("itemgetsea");
				// StartDelay is started by its name as a string, so the string must match the
				// method name exactly.
				StartCoroutine("StartDelay",1.0f);
			}else{
				for(int i = 0; i < tapAreas.Length; i++){
					tapAreas[i].SetActive(true);
				}
			}
		}
	}

	IEnumerator StartDelay (float value){
		yield return new WaitForSeconds(value);
		SoundController.Instance.PlaySE("dooropen");
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(0);
	}
	private void gimmick2(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(47);
	}


}
