/*
 * Runs a room whose taps lead to other places: StartPlace loads the background and four overlay
 * sprites, picks a sprite for each of three overlays from saved flags 5, 6 and 8, shows the
 * objects, sets the move buttons and enables six tap areas. Four tap areas send the player to
 * fixed places 5 to 8, and the last two choose between two places by flags 42 and 43. EndPlace
 * hides the room, clears the overlay renderers and unloads every loaded sprite.
 */
using UnityEngine;

public class place4 : MonoBehaviour {
	public int placeNo;//このplaceの部屋番号
	public GameObject placeObjects;//このplaceのすべてのオブジェクトの親
	private Sprite roombg;//背景
	public GameObject background;//背景オブジェクト
	public GameObject[] tapAreas;//部屋内のタップ可能エリアオブジェクト
	public GameObject[] bgDiffs;//ギミック等の絵
	private Sprite[] bgDiffsImg=new Sprite[4];

	//移動ボタン場所
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		roombg=Resources.Load<Sprite>("roomBG/place4/place4");
		background.GetComponent<SpriteRenderer>().sprite=roombg;
		
		// All four sprites are loaded regardless of flags, and EndPlace unloads the whole array;
		// bgDiffsImg[2] and bgDiffsImg[3] are alternatives for the same overlay.
		for(int i=0;i<bgDiffsImg.Length;i++){
			string filename="roomBG/place4/place4diff"+i;
			bgDiffsImg[i]=Resources.Load<Sprite>(filename);
		}

		// A flag value of 0 shows the overlay; any other value leaves the renderer empty, though
		// the object itself is still activated below.
		if(FlagController.Instance.flagNo[5]==0){
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[0];
		}else{
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite=null;
		}

		if(FlagController.Instance.flagNo[6]==0){
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[1];
		}else{
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite=null;
		}

		// Flag 8 has three outcomes: for example, flagNo[8]==1 puts bgDiffsImg[3] (place4diff3) on
		// bgDiffs[2], and any value other than 0 or 1 clears it.
		if(FlagController.Instance.flagNo[8]==0){
			bgDiffs[2].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[2];
		}else if(FlagController.Instance.flagNo[8]==1){
			bgDiffs[2].GetComponent<SpriteRenderer>().sprite=bgDiffsImg[3];
		}else{
			bgDiffs[2].GetComponent<SpriteRenderer>().sprite=null;
		}

		placeObjects.SetActive (true);

		//移動ボタン設定
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);


		// tapAreas must hold at least six entries, matching doGimmick's cases 0 to 5.
		tapAreas[0].SetActive(true);
		tapAreas[1].SetActive(true);
		tapAreas[2].SetActive(true);
		tapAreas[3].SetActive(true);
		tapAreas[4].SetActive(true);
		tapAreas[5].SetActive(true);

		bgDiffs[0].SetActive(true);
		bgDiffs[1].SetActive(true);
		bgDiffs[2].SetActive(true);
	}

	public void EndPlace(){
		placeObjects.SetActive (false);
		background.GetComponent<SpriteRenderer>().sprite=null;
		Resources.UnloadAsset(roombg);
		for(int i=0;i<bgDiffs.Length;i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite=null;
		}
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
			gimmick1();
			break;
		case 1:
			gimmick2();
			break;
		case 2:
			gimmick3();
			break;
		case 3:
			gimmick4();
			break;
		case 4:
			gimmick5();
			break;
		case 5:
			gimmick6();
			break;
		default:
			break;
		}
	}

	//ギミック1
	private void gimmick1(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(5);
	}
	private void gimmick2(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(6);
	}
	private void gimmick3(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(7);
	}
	private void gimmick4(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(8);
	}
	private void gimmick5(){
		// While flag 42 is still 0, the tap leads to place 42; once the flag changes, the same tap
		// leads to place 9.
		if(FlagController.Instance.flagNo[42]==0){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(42);
		}else{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(9);
		}
	}
	private void gimmick6(){
		// Same pattern as gimmick5: flag 43 at 0 leads to place 43, and any other value leads to
		// place 10.
		if(FlagController.Instance.flagNo[43]==0){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(43);
		}else{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(10);
		}
	}

}
