/*
 * Runs a room whose look depends on a saved flag: StartPlace reads FlagController's value for
 * placeNo, loads the background and two overlay sprites, then shows the tap areas and overlays for
 * that state. Tapping tap area 0 with item 15 selected moves the flag from 0 to 1, saves it, uses
 * up the item and switches the room to its second state without reloading. Tap area 1 moves to
 * place 46. EndPlace hides the room and unloads the loaded sprites.
 */
using UnityEngine;

public class place38 : MonoBehaviour {
	public int placeNo;//このplaceの部屋番号
	private int placeFlagNo;//このplaceのflag番号
	public GameObject placeObjects;//このplaceのすべてのオブジェクトの親
	private Sprite roombg;//背景
	public GameObject background;//背景オブジェクト
	public GameObject[] tapAreas;//部屋内のタップ可能エリアオブジェクト
	public GameObject[] bgDiffs;//ギミック等の絵
	private Sprite[] bgDiffsImg=new Sprite[2];

	//移動ボタン場所
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		// The value is cached here so that gimmick1 can check and change it without reading
		// FlagController again.
		placeFlagNo=FlagController.Instance.flagNo[placeNo];

		roombg=Resources.Load<Sprite>("roomBG/place38/place38");
		background.GetComponent<SpriteRenderer>().sprite=roombg;
		
		// The loop indexes bgDiffs by the sprite array's length, so bgDiffs needs at least two
		// entries.
		for(int i=0;i<bgDiffsImg.Length;i++){
			string filename="roomBG/place38/place38diff"+i;
			bgDiffsImg[i]=Resources.Load<Sprite>(filename);
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[i];
		}

		placeObjects.SetActive (true);

		//移動ボタン設定
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);

		// Everything is hidden first so that only the branch below decides what is visible; a flag
		// value other than 0 or 1 leaves no tap area or overlay active.
		tapAreas[0].SetActive(false);
		tapAreas[1].SetActive(false);
		bgDiffs[0].SetActive(false);
		bgDiffs[1].SetActive(false);

		if(placeFlagNo==0){
			tapAreas[0].SetActive(true);
			bgDiffs[0].SetActive(true);
			bgDiffs[1].SetActive(true);
		}else if(placeFlagNo==1){
			tapAreas[1].SetActive(true);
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
		for(int i=0;i<tapAreas.Length;i++){
			if(tapAreas[i].name==_obj.name){
				obnum=i;
			}
		}

		switch(obnum){
		case 0:
			gimmick1();
			break;
		case 1:
			gimmick2();
			break;
		default:
			break;
		}
	}

	//物陰
	private void gimmick1(){
		// The item check only runs in state 0, and the visibility changes below match what
		// StartPlace shows for flag 1.
		if(placeFlagNo==0){
			if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo==15){
				placeFlagNo=1;
				FlagController.Instance.saveFlag(placeNo,placeFlagNo);
				GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(15);
				SoundController.Instance.PlaySE("shoulder-touch1");
				tapAreas[0].SetActive(false);
				bgDiffs[0].SetActive(false);
				bgDiffs[1].SetActive(false);
				tapAreas[1].SetActive(true);
			}
		}
	}
	//体温計
	private void gimmick2(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(46);
	}
}
