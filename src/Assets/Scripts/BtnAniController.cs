using UnityEngine;

/*ボタンのアニメーションを制御する*/
public class BtnAniController : MonoBehaviour {
	//---------------非publicの変数宣言エリア---------------
	private Animator _anim;        //アニメーターコンポーネント
	//--------------------------------------------------

	//****************************************************************

	//---------------プログラム開始---------------
	//最初に１度だけ実行される
	void Start(){
		//アニメーターコンポーネントの取得
		_anim = GetComponent<Animator>();
	}
	
	//********************
	//** ボタン押下したらボタン戻す
	public void stopBtnAnim(){
		//アニメーターがPlayするステートを指定
		_anim.Play("btnDef");
	}
}
