/*
 * Drives a three-stage location whose stage is stored in the place flag. In stage 0, tapping area
 * 0 with item 12 consumes the item and moves to stage 1, which shows two overlays and tap area 1.
 * In stage 1, tapping area 1 moves to stage 2, which swaps the background and reveals tap areas
 * 2–6. Each of those stores its index 0–4 in gimmick flag 4 and moves to place 48, which picks its
 * background from that flag. StartPlace rebuilds the visible state for the saved stage on every
 * visit.
 */
using UnityEngine;

public class place8 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;
	private Sprite roombg;
	public GameObject background;
	/// <summary>
	/// StartPlace indexes bgDiffs up to this array's length, and EndPlace indexes this array up to
	/// bgDiffs' length, so both must hold two entries.
	/// </summary>
	private Sprite[] bgDiffsImg = new Sprite[2];

	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	public GameObject leftMovePlace;
	public GameObject centerMovePlace;
	public GameObject rightMovePlace;
	private int placeFlagNo;

	public void InitialSetup (){
		placeObjects.SetActive(false);
	}
	public void StartPlace(){
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		// Stage 2 uses the place8 background, and stages 0 and 1 use place8a.
		if(placeFlagNo == 2){
			roombg = Resources.Load<Sprite>("roomBG/place8/place8");
		}else{
			roombg = Resources.Load<Sprite>("roomBG/place8/place8a");
		}
		
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		for(int i =0; i < bgDiffsImg.Length;i++){
			string path = "roomBG/place8/place8diff" + i;
			bgDiffsImg[i] = Resources.Load<Sprite>(path);
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
		}
		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlace);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlace);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlace);
		// Everything is hidden first, and the branch below turns on only what the saved stage
		// needs. An unrecognised stage value leaves everything hidden.
		for(int i = 0;i < tapAreas.Length;i++){
			tapAreas[i].SetActive(false);
		}
		bgDiffs[0].SetActive(false);
		bgDiffs[1].SetActive(false);

		if(placeFlagNo == 0){
			tapAreas[0].SetActive(true);
		}else if(placeFlagNo == 1){
			tapAreas[0].SetActive(false);
			bgDiffs[0].SetActive(true);
			tapAreas[1].SetActive(true);
			bgDiffs[1].SetActive(true);
		}else if(placeFlagNo == 2){
			tapAreas[2].SetActive(true);
			tapAreas[3].SetActive(true);
			tapAreas[4].SetActive(true);
			tapAreas[5].SetActive(true);
			tapAreas[6].SetActive(true);
		}
	}
	public void EndPlace(){
		placeObjects.SetActive(false);
		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);
		for(int i = 0; i < bgDiffs.Length; i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
			Resources.UnloadAsset(bgDiffsImg[i]);
		}
		
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Tap areas 0 and 1 advance the stage, and areas 2–6 map to values 0–4 for gimmick3. An
	/// unmatched name gives -1 and is ignored.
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
				 gimmick1();
				 break;
			case 1:
				gimmick2();
				break;
			case 2:
				gimmick3(0);
				break;
			case 3:
				gimmick3(1);
				break;
			case 4:
				gimmick3(2);
				break;
			case 5:
				gimmick3(3);
				break;
			case 6:
				gimmick3(4);
				break;
			default:
				break;
		}
	}


	private void gimmick1(){
		// Acts only in stage 0 with item 12 selected. Otherwise nothing changes and the item is
		// kept.
		if(placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 12){
			placeFlagNo = 1;
			FlagController.Instance.saveFlag(placeNo,placeFlagNo);
			GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(12);
			SoundController.Instance.PlaySE("shoulder-touch1");
			tapAreas[0].SetActive(false);
			bgDiffs[0].SetActive(true);
			tapAreas[1].SetActive(true);
			bgDiffs[1].SetActive(true);
		}
	}
	private void gimmick2(){
		// Only stage 1 advances, so repeated taps after the change are ignored.
		if(placeFlagNo == 1){
			placeFlagNo = 2;
			FlagController.Instance.saveFlag(placeNo,placeFlagNo);
			SoundController.Instance.PlaySE("shoulder-touch1");
			tapAreas[1].SetActive(false);
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			// Loads the stage-2 background immediately, so the change shows without leaving and
			// re-entering the place.
			roombg = Resources.Load<Sprite>("roomBG/place8/place8");
			background.GetComponent<SpriteRenderer>().sprite = roombg;
			tapAreas[2].SetActive(true);
			tapAreas[3].SetActive(true);
			tapAreas[4].SetActive(true);
			tapAreas[5].SetActive(true);
			tapAreas[6].SetActive(true);
		}
	}
	/// <summary>
	/// Stores the tapped index (0–4 for tap areas 2–6) so that place48's StartPlace can pick the
	/// matching background.
	/// </summary>
	private void gimmick3(int _val){
		FlagController.Instance.saveGimmickFlag(4,_val);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(48);
	}

}
