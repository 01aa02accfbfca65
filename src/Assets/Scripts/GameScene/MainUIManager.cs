/*
 * Holds nothing but the array of move buttons and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

//メインUIの管理。ダイアログ表示中は移動ボタンを止めるために参照される
public class MainUIManager : MonoBehaviour {

	public Button[] moveBtns;      //左・中央・右の移動ボタン
}
