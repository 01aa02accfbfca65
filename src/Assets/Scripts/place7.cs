/*
 * Static location with no state of its own. StartPlace loads and shows the background and points
 * the shared move buttons at this place's neighbours, while EndPlace hides the objects and unloads
 * the background.
 */
using UnityEngine;

public class place7 : MonoBehaviour {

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
	/// <summary>
	/// Must run before EndPlace, which unloads the sprite loaded here.
	/// </summary>
	public void StartPlace(){
		roombg = Resources.Load<Sprite>("roomBG/place7/place7");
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
	public void doGimmick(GameObject _obj){
		int checkObjNo = -1;
		// Matches the tapped object by name. The last matching index wins, and no match leaves -1,
		// which the switch ignores.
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

	/// <summary>
	/// Tap area 0 routes here, and with no statements the tap has no effect.
	/// </summary>
	private void gimmick1(){

	}

}
