/*
 * Runs the game scene: startup, tap handling and moving between places. Awake initialises every
 * place and helper controller, loads saved flags and the last place, closes the overlays, moves to
 * the saved place, and on first launch opens the tutorial. Update turns a press-and-release on the
 * same 2D collider into a "doGimmick" message for the current place, closing any open comment or
 * talk area on each release. While isDialogMode is true, taps are ignored and both areas are kept
 * closed. MovePlace sends "EndPlace" to the old place and "StartPlace" to the new one, then
 * persists the new index.
 */
using UnityEngine;

/*ゲームシーンを制御するコンポーネント*/
public class GamesceneController : MonoBehaviour {
	//---------------非publicの変数宣言エリア---------------
	private const string KEY_FLAG = "currentPlace";                         //ローカルデータを呼ぶキー
	private const string KEY_BOOT = "firstBoot";                            //ボタン押したらこっちの値も上書き保存するようにしている
	/// <summary>
	/// Index into places; it is saved under KEY_FLAG on every move, so the next launch resumes
	/// there.
	/// </summary>
	private int currentPlace;                                               //移動中心地のフラグ（どこを起点に移動するかの数値
	/// <summary>
	/// 0 means KEY_BOOT was never saved, i.e. the first launch; Awake writes 1 right away.
	/// </summary>
	private int isFirstBoot;                                                //初回起動か否か
	//--------------------------------------------------
	
	//---------------publicの変数宣言エリア---------------
	public GameObject[] places;             //移動する場所を示すフラグ
	public GameObject itemController;       //アイテムを制御するオブジェクト
	public GameObject moveBtnController;    //移動ボタンを制御するオブジェクト
	public TutDlgController tutDlg;         //チュートリアルダイアログを制御するオブジェクト
	public CommentController comController; //説明文やギミック名を制御するオブジェクト
	public TalkDlgController talkDlgController; //会話ダイアログを制御するオブジェクト
	public GameObject hintDlg;             //ヒント用ダイアログ
	public GameObject selectedGameobj;     //選択したオブジェクトをぶち込む用のオブジェクト
	/// <summary>
	/// Public, so other objects can switch tap handling off; Update checks it every frame.
	/// </summary>
	public bool isDialogMode;              //ギミック実行中や使用中　等を伝搬するための変数。used for command from outside
	//--------------------------------------------------
	
	//****************************************************************
	
	//---------------プログラム開始---------------
	//最初に１度だけ実行される
	private void Awake(){
		//画面表示に合わせてカメラを調整
		DisplayController.AdjustCamera();
		
		//各オブジェクトを取得しておく
		itemController = GameObject.Find("ItemBoxes");
		// Both objects are looked up by name, so they must exist under these exact names before
		// the GetComponent calls below.
		moveBtnController = GameObject.Find("MoveBtn");
		
		
		//所定のシステムを初期化する
		for (int i=0; i<places.Length; i++) places[i].SendMessage("InitialSetup");
		itemController.GetComponent<ItemController>().initialSetup();
		moveBtnController.GetComponent<MoveBtnController>().initMoveBtns();
		
		//読み込むべきデータを読み込んでおく
		FlagController.Instance.loadFlag();
		// Flags are loaded before MovePlace sends StartPlace below, so anything read during that
		// call sees saved values.
		FlagController.Instance.loadGimmickFlag();
		// Defaults to place 0 when nothing has been saved yet.
		currentPlace = PlayerPrefs.GetInt(KEY_FLAG, 0);
		isFirstBoot = PlayerPrefs.GetInt(KEY_BOOT, 0);
		
		//コメントエリア閉じる
		comController.closeComArea();
		
		//会話表示エリア閉じる
		talkDlgController.closeTalkArea();
		
		//ヒント用ダイアログ非表示
		hintDlg.SetActive(false);
		
		//最後に保存した地点に移動
		MovePlace(currentPlace);
		
		// The boot flag is saved before the tutorial opens, so the tutorial appears only once even
		// if the app closes during it.
		if (isFirstBoot == 0) {
			//アプリ初起動フラグを立てた値を保存
			PlayerPrefs.SetInt(KEY_BOOT, 1);
			PlayerPrefs.Save();
			tutDlg.openTutDlg();
		}
	}
	
	//最初に１度だけ実行される
	void Start(){
		// isFirstBoot still holds the value read in Awake, so these two flag writes happen only on
		// the first launch, after Awake has run.
		if (isFirstBoot == 0) {
			FlagController.Instance.saveFlag(65, 2);
			FlagController.Instance.saveFlag(72, 4);
		}
	}
	
	//毎フレーム実行される
	void Update() {
		if ( !isDialogMode ) {                          //モーダルが出ていない場合のみ
			if (Input.GetMouseButtonDown(0)) {                                            //クリックした時点
				Vector3   clickPosition = Camera.main.ScreenToWorldPoint( Input.mousePosition );                       //どこクリックしたか座標入れて、
				// OverlapPoint returns null when no 2D collider is at the point, which clears
				// selectedGameobj on press.
				Collider2D   col = Physics2D.OverlapPoint((Vector2)clickPosition);        //クリックした座標に何があるか探し、
				
				if (col) {                                                                //存在すれば当たり判定入れる
					selectedGameobj = col.transform.gameObject;                           //入れる
				} else {                                                                  //何もなければ
					selectedGameobj = null;                                               //空にしておく　リセットみたいなもの
				}
			}
			
			
			if (Input.GetMouseButtonUp(0)) {                                              //クリック終了した時
				Vector3   clickPosition = Camera.main.ScreenToWorldPoint( Input.mousePosition );
				Collider2D   col = Physics2D.OverlapPoint((Vector2)clickPosition);

				if (col) {  //存在すればギミックキー入れる
					GameObject obj = col.transform.gameObject;
					
					// A tap counts only if the press and release hit the same collider. Dragging
					// from one object to another, or starting on empty space, only closes the
					// areas.
					if (selectedGameobj == obj) {                   //「クリック開始地点」と「終了地点」が同じだったら				
						if (comController.isOpenCalled) {           //コメントエリア開いている状態なら                                    
							comController.closeComArea();           //コメントエリア閉じる                            
							
						}
						
						if (talkDlgController.isOpenCalled) {       //talkArea開きかけていたら
							talkDlgController.closeTalkArea();      //閉じる
						}
						
						// The areas are closed before doGimmick is sent, so a comment or talk area
						// opened by the gimmick stays open after this frame.
						places[currentPlace].SendMessage("doGimmick", obj);                   //クリックした対象でギミック実行
					} else if (selectedGameobj == null) {           //クリック開始地点が空だったら
						if (comController.isOpenCalled) {           //コメントエリア開いている状態なら                                    
							comController.closeComArea();           //コメントエリア閉じる                            
						}
						
						if (talkDlgController.isOpenCalled) {       //talkArea開きかけていたら
							talkDlgController.closeTalkArea();      //閉じる
						}
					} else {                                        //クリック開始地点と処理地点が異なるならば
						if (comController.isOpenCalled) {           //コメントエリア開いている状態なら                                    
							comController.closeComArea();           //コメントエリア閉じる                            
						}
						
						if (talkDlgController.isOpenCalled) {       //talkArea開きかけていたら
							talkDlgController.closeTalkArea();      //閉じる
						}
					}
				} else {                                           //存在しなければ                            
					if (comController.isOpenCalled) {              //コメントエリア開いている状態なら                                    
						comController.closeComArea();              //コメントエリア閉じる         
					}
					
					if (talkDlgController.isOpenCalled) {          //talkArea開きかけていたら
						talkDlgController.closeTalkArea();         //閉じる
					}
				}
				
				// Reset after every release, so the next tap needs a fresh press.
				selectedGameobj = null;                            //クリア
			}
		} else {                            //モーダル出てたら、強制クローズ
			// While dialog mode is on, this runs every frame, so any area opened during it is
			// closed on the next Update.
			if (comController.isOpenCalled) {              //コメントエリア開いている状態なら                                    
				comController.closeComArea();              //コメントエリア閉じる         
			}
			
			if (talkDlgController.isOpenCalled) {          //talkArea開きかけていたら
				talkDlgController.closeTalkArea();         //閉じる
			}
		}
	}
	
	//********************
	//** 左移動ボタン押下したら左側の場所へ移動する
	public void LeftBtnTapped() {
		// Each move button reads its destination from MoveBtnController at tap time, so the
		// numbers set there for the current place decide where it leads.
		int nextPlace = moveBtnController.GetComponent<MoveBtnController>().leftMovePlaceNo;
		MovePlace(nextPlace);
	}
	
	//********************
	//** 中央移動ボタン押下したらセンターの場所へ移動する
	public void CenterBtnTapped() {
		int nextPlace = moveBtnController.GetComponent<MoveBtnController>().centerMovePlaceNo;
		MovePlace(nextPlace);
	}
	
	//********************
	//** 右移動ボタン押下したら右側の場所へ移動する
	public void RightBtnTapped() {
		int nextPlace = moveBtnController.GetComponent<MoveBtnController>().rightMovePlaceNo;
		MovePlace(nextPlace);
	}
	
	//********************
	//**** 画面遷移
	public void MovePlace(int _nextPlace) {
		//ギミック周りの初期化
		comController.closeComArea();
		// Both overlays close on every move, so no text from the previous place carries over.
		talkDlgController.closeTalkArea();
		
		//移動矢印表示初期化
		moveBtnController.GetComponent<MoveBtnController>().initMoveBtns();
		
		//ワープ開始時と終了時の命令
		places[currentPlace].SendMessage("EndPlace");
		// EndPlace is sent before StartPlace. On the Awake call, currentPlace already equals
		// _nextPlace, so the same place receives EndPlace and then StartPlace.
		places[_nextPlace].SendMessage("StartPlace");
		
		// フラグを変更し、移動先を記録しておく
		currentPlace = _nextPlace;
		// The place is saved right away, not only on exit, so a later launch resumes at the last
		// place entered.
		PlayerPrefs.SetInt(KEY_FLAG, currentPlace);
		PlayerPrefs.Save();
	}
	
}
