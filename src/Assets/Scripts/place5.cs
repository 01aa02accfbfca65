/*
 * Handles a one-time item use. While the place flag is 0, one tap area and one overlay sprite are
 * shown, and tapping with item 4 selected consumes the item, saves flag 1 and hides both.
 * StartPlace reads the flag and loads the background and overlay, and EndPlace releases them.
 */
using UnityEngine;

public class place5 : MonoBehaviour {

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
	private int placeFlagNo;

	public void InitialSetup (){
		placeObjects.SetActive(false);
	}
	public void StartPlace(){
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		roombg = Resources.Load<Sprite>("roomBG/place5/place5");
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		bgDiffsImg = Resources.Load<Sprite>("roomBG/place5/place5diff0");
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;
		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
		// Both are hidden first so that a revisit after the flag is set leaves them off. Only flag
		// 0 turns them back on.
		tapAreas[0].SetActive(false);
		bgDiffs[0].SetActive(false);
		if(placeFlagNo == 0){
			tapAreas[0].SetActive(true);
			bgDiffs[0].SetActive(true);
		}
	}
	public void EndPlace(){
		placeObjects.SetActive(false);
		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(bgDiffsImg);
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Matches by name. The last match wins, and an unknown object gives -1, which is ignored.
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
			default:
				break;
		}
	}

	private void gimmick1(){
		// If item 4 is not selected, or the flag is no longer 0, the tap has no effect and the
		// item is kept.
		if(placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 4){
			// placeFlagNo is updated locally as well, so later taps in the same visit are ignored
			// without reading FlagController again.
			placeFlagNo = 1;
			FlagController.Instance.saveFlag(placeNo,placeFlagNo);
			GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(4);
			SoundController.Instance.PlaySE("shoulder-touch1");
			tapAreas[0].SetActive(false);
			bgDiffs[0].SetActive(false);
		}
	}

}
