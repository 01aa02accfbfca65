/*
 * Runs one room: InitialSetup hides its objects, StartPlace loads the background from Resources,
 * shows the objects and hands the three move-button targets to the MoveBtn object's
 * MoveBtnController, and EndPlace hides them and unloads the sprite. doGimmick routes taps by
 * matching names against tapAreas.
 */
using UnityEngine;

public class place37 : MonoBehaviour {
	public int placeNo;//このplaceの部屋番号
	public GameObject placeObjects;//このplaceのすべてのオブジェクトの親
	private Sprite roombg;//背景
	public GameObject background;//背景オブジェクト
	public GameObject[] tapAreas;//部屋内のタップ可能エリアオブジェクト

	//移動ボタン場所
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		roombg=Resources.Load<Sprite>("roomBG/place37/place37");
		background.GetComponent<SpriteRenderer>().sprite=roombg;
		
		placeObjects.SetActive (true);

		//移動ボタン設定
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);
	}

	public void EndPlace(){
		placeObjects.SetActive (false);
		background.GetComponent<SpriteRenderer>().sprite=null;
		Resources.UnloadAsset(roombg);

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Names are compared across the whole array, so a duplicate name resolves to the later index;
	/// no match leaves -1, which the default case ignores.
	/// </summary>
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
		default:
			break;
		}
	}

	//ギミック1
	private void gimmick1(){
		
	}
}
