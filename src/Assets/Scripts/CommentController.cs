/*
 * Shows a hint sentence for a numbered object in a UI Text and hides it again, picking Japanese or
 * English from the device language. openComArea marks the area as open, resets the text and
 * language, fills the text for the given number and then activates this GameObject; closeComArea
 * reverses all three. Case 14 is the only text that depends on game progress: it reads several
 * entries of FlagController.Instance.flagNo. isOpenCalled is public, so other code can check it
 * and decide whether a close is needed.
 */
using UnityEngine;
using UnityEngine.UI;

/*説明コメントを表示＆挙動を制御する*/
public class CommentController : MonoBehaviour {
	//---------------publicの変数宣言エリア---------------
	public Text comText;           //コメント表示用テキスト
	//--------------------------------------------------
	
	//---------------非publicの変数宣言エリア---------------
	private bool isLangJa;         //表示用言語が日本語か否か
	/// <summary>
	/// Used only in the case 14 conditions, as an index into FlagController.flagNo; 93 lies inside
	/// that array's 101 entries.
	/// </summary>
	private int divFlagNo = 93;    //コメント分岐の判定に使うフラグ番号
	/// <summary>
	/// Set true by openComArea and false by closeComArea, even when case 14 closes the area at
	/// once.
	/// </summary>
	public bool isOpenCalled;      //開く命令が出ているか否か
	//--------------------------------------------------
	
	//****************************************************************

	//********************
	//***** 開く
	public void openComArea(int _val) {
		isOpenCalled = true;       //開いた/開く命令が出た！　と認識）
		
		// initialSetUp must run first: it sets isLangJa, which setComText reads, and it clears the
		// text, so a number with no matching case leaves the text null.
		initialSetUp();
		setComText( _val );
		
		//使用するオブジェクト有効に
		gameObject.SetActive(true);
		
		//14番のコメントは、フラグ26が3未満ならば閉じておく
		if ( _val == 14 ) {
			// The area is activated and then closed again in the same call, so isOpenCalled ends
			// false and the text is cleared. For example, if flag 26 is 2, nothing is shown for
			// 14.
			if ( FlagController.Instance.flagNo[26] < 3 ) {
				closeComArea();
			}
		}
	}
	
	//********************
	//***** 閉じる
	public void closeComArea() {
		isOpenCalled = false;      //閉じた/閉じる命令が出た！　と認識）
		
		//使用するオブジェクト無効に
		gameObject.SetActive(false);
		
		comText.text = null;       //コメントテキスト消しとく
	}
	
	//********************
	//***** 表示初期化
	private void initialSetUp() {	
		// Clearing here means a stale sentence from the previous open never survives an open whose
		// number has no case.
		comText.text = null;       //コメントテキスト消しとく
		
		//言語取得用の変数
		string lang;
		
		//システム言語取得
		lang = Application.systemLanguage.ToString();
		
		//ローカライズ用。日本語表示に入れるならばtrue、違うならばfalse
		if ( lang == "Japanese" ) {
			// Only the Japanese system language selects Japanese text; every other language falls
			// through to the English branch.
			isLangJa = true;
		} else {
			isLangJa = false;
		}
	}
	
	//********************
	//***** コメント設定
	private void setComText( int _val ) {
		if (isLangJa) {
			// Cases 0 to 17 are handled; any other value matches no case, and the text stays null
			// from initialSetUp.
			switch (_val) {
				case 0 : 
					comText.text = "サルがイタズラしたらしい。動かない。" ;
					break ;
				case 1 : 
					comText.text = "温泉..." ;
					break ;
				case 2 : 
					comText.text = "布の印" ;
					break ;
				case 3 : 
					comText.text = "鉢の印" ;
					break ;
				case 4 : 
					comText.text = "貝の印" ;
					break ;
				case 5 : 
					comText.text = "玉の印" ;
					break ;
				case 6 : 
					comText.text = "枝の印" ;
					break ;
				case 7 : 
					comText.text = "弓矢の的がある" ;
					break ;
				case 8 : 
					comText.text = "鍵がないと開かない" ;
					break ;
				case 9 : 
					comText.text = "熱くてさわれない" ;
					break ;
				case 10:
					comText.text = "空の湯飲みがある" ;
					break ;
				case 11:
					comText.text = "固い紐できつく縛ってある" ;
					break ;
				case 12:
					comText.text = "きつくハマってる" ;
					break ;
				case 13:
					comText.text = "透けてさわれない" ;
					break ;
				case 14:
					// The branches are tested in order, and the first match wins. For example,
					// with flag 27 = 1 and flag 93 = 0, the second sentence is used whatever flags
					// 12, 14 or 21 hold. If no branch matches, the text stays null.
					if ( FlagController.Instance.flagNo[27]==1 && FlagController.Instance.flagNo[46]==0 && FlagController.Instance.flagNo[divFlagNo]==1) {
						comText.text = "天井が光をさえぎっている" ;
					} else if ( FlagController.Instance.flagNo[27]==1 && FlagController.Instance.flagNo[divFlagNo]==0) {
						comText.text = "光っている..." ;
					} else if ( FlagController.Instance.flagNo[12] == 1 ) {
						comText.text = "どこまで成長するんだろう？" ;
					} else if ( FlagController.Instance.flagNo[14] > 0 ) {
						comText.text = "どんどん伸びている" ;
					} else if ( FlagController.Instance.flagNo[21] == 1 ) {
						comText.text = "竹が生えてきた" ;
					} else if ( FlagController.Instance.flagNo[26] == 3 ) {
						comText.text = "何か生えてきた" ;
					}
					break;
				case 15:
					comText.text = "水がたっぷり入っている" ;
					break ;
				case 16:
					comText.text = "穴に何かを入れる？" ;
					break ;
				case 17:
					comText.text = "天に帰る道が降りてきた";
					break;
			}
			
		} else {
			// Same case numbers and the same order of flag tests as the Japanese switch, so both
			// languages pick the matching sentence for the same flag state.
			switch (_val) {
				case 0 : 
					comText.text = "Because of the monkeys prank, this can't work." ;
					break ;
				case 1 : 
					comText.text = "A hot spring mark." ;
					break ;
				case 2 : 
					comText.text = "A cloth mark." ;
					break ;
				case 3 : 
					comText.text = "A bowl mark." ;
					break ;
				case 4 : 
					comText.text = "A shellfish mark." ;
					break ;
				case 5 : 
					comText.text = "A ball mark." ;
					break ;
				case 6 : 
					comText.text = "A branch mark." ;
					break ;
				case 7 : 
					comText.text = "A target of the arrow." ;
					break ;
				case 8 : 
					comText.text = "Need a key to open."  ;
					break ;
				case 9 : 
					comText.text = "Too hot to get."  ;
					break ;
				case 10:
					comText.text = "There is an empty teacup." ;
					break ;
				case 11:
					comText.text = "Fixed with very hard string..." ;
					break ;
				case 12:
					comText.text = "Too tight to pull it out..." ;
					break ;
				case 13:
					comText.text = "Can not touch." ;
					break ;
				case 14:
					// Flag 46 is tested only in this first branch. With flags 27 = 1, 46 = 1 and
					// 93 = 1, no later branch that needs 27 can match, so flags 12, 14, 21 and 26
					// decide the text.
					if ( FlagController.Instance.flagNo[27] == 1 && FlagController.Instance.flagNo[46] == 0 && FlagController.Instance.flagNo[divFlagNo] == 1 ) {
						comText.text = "The Roof blocking the light." ;
					} else if ( FlagController.Instance.flagNo[27] == 1 && FlagController.Instance.flagNo[divFlagNo] == 0 ) {
						comText.text = "It is shining..." ;
					} else if ( FlagController.Instance.flagNo[12] == 1 ) {
						comText.text = "I wonder how hight the bamboo grows..." ;
					} else if ( FlagController.Instance.flagNo[14] > 0 ) {
						comText.text = "The bamboo is still growing..." ;
					} else if ( FlagController.Instance.flagNo[21] == 1 ) {
						comText.text = "A Bamboo has been growing." ;
					} else if ( FlagController.Instance.flagNo[26] == 3 ) {
						comText.text = "Something has been growing." ;
					}
					break;
				case 15:
					comText.text = "There is plenty of water." ;
					break ;
				case 16:
					comText.text = "Put something into this hole." ;
					break ;
				case 17:
					comText.text = "A way to my home came down.";
					break;
			}
		}
	}
}
