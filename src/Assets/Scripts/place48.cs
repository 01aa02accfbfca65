/*
 * Shows one of five background variants chosen by gimmick flag 4 (values 0–4, written by place8
 * before it moves here). It also points the shared move buttons at this place's neighbours, and
 * EndPlace unloads the background.
 */
using UnityEngine;

public class place48 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;
	private Sprite roombg;
	public GameObject background;

	public GameObject[] tapAreas;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	public void InitialSetup (){
		placeObjects.SetActive(false);
	}
	public void StartPlace(){
		// A value outside 0–4 matches no case, so roombg keeps whatever it last held (null on a
		// first visit) and that sprite is shown.
		switch(FlagController.Instance.gimmickFlagNo[4]){
			case 0:
				roombg = Resources.Load<Sprite>("roomBG/place48/place48");
				break;
			case 1:
				roombg = Resources.Load<Sprite>("roomBG/place48/place48a");
				break;
			case 2:
				roombg = Resources.Load<Sprite>("roomBG/place48/place48b");
				break;
			case 3:
				roombg = Resources.Load<Sprite>("roomBG/place48/place48c");
				break;
			case 4:
				roombg = Resources.Load<Sprite>("roomBG/place48/place48d");
				break;
		}
		
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		
		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
	
	}
	public void EndPlace(){
		placeObjects.SetActive(false);
		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Looks up the tapped object by name. The last matching index wins, and no match leaves -1,
	/// which the switch ignores.
	/// </summary>
	public void doGimmick(GameObject _obj){
		int checkObjNo = -1;
		for(int i = 0; i < tapAreas.Length; i++){
			if (tapAreas[i].name == _obj.name){
				checkObjNo = i;
			}
		}

		// Only tap area 0 is handled. It calls gimmick1, which has no statements, so a tap here
		// changes nothing.
		switch(checkObjNo){
			case 0:
				 gimmick1(0);
				 break;
			default:
				break;
		}
	}

	private void gimmick1(int _val){

	}

}
