/*
 * Fills the hint prompt in Japanese for language number 0 and in English for any other value, then
 * shows the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

//ヒントダイアログ（1ページ目：ヒント選択）の制御
public class HintDlg1Controller : MonoBehaviour {

	public Text hintCom;

	public void openDlg1(int _langNo)
	{
		if (_langNo == 0) {
			hintCom.text = "ヒントを見たい場所を選んでね";
		} else {
			hintCom.text = "Choose a place to get a hint.";
		}
		this.gameObject.SetActive (true);
	}
}
