/*
 * Switches the game into and out of hint-dialog mode: initialSetUp flags dialog mode, disables
 * every move button, picks language 0 for Japanese and 1 otherwise, then shows the first hint
 * panel. closeHintDlg is reached when the detail panel closes, and it undoes these steps.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//ヒントダイアログ制御
public class HintDlgController : MonoBehaviour {
	public MainUIManager mainUIManager;
	public HintDlg1Controller hintDlg1;
	public hintDlg2Controller hintDlg2;

	int langNo;

	int[] divFlagNo = new int[]{ 70, 71, 72, 73, 74, 75, 76, 77};

	public void showHintDlg(int _val)
	{
		hintDlg2.openDlg2 (_val);
	}

	public void closeHintDlg()
	{
		this.gameObject.SetActive (false);
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = false;
		for (int i = 0; i < mainUIManager.moveBtns.Length; i++) {
			mainUIManager.moveBtns [i].enabled = true;
		}
	}

	public void initialSetUp()
	{
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = true;
		for (int i = 0; i < mainUIManager.moveBtns.Length; i++) {
			mainUIManager.moveBtns [i].enabled = false;
		}
		string lang = Application.systemLanguage.ToString();
		if (lang == "Japanese") {
			langNo = 0;
		} else {
			langNo = 1;
		}
		this.gameObject.SetActive (true);
		hintDlg1.openDlg1 (langNo);
	}

	/// <summary>
	/// Marks a hint as seen. For example, index 2 reads flag 72: if that flag is 0 it saves 1 and
	/// returns true, otherwise it returns false.
	/// </summary>
	public bool updateHintStatus(int _flagNo)
	{
		if (FlagController.Instance.flagNo [divFlagNo [_flagNo]] == 0) {
			FlagController.Instance.saveFlag (divFlagNo [_flagNo], 1);
			return true;
		} else {
			return false;
		}
	}
}
