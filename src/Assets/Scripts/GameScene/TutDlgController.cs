/*
 * Shows a three-page tutorial dialog whose page image is loaded for each page and for the system
 * language. openTutDlg resets to page 0, enters dialog mode with move buttons disabled, and shows
 * page 0 with only the next button. pagePre and pageNext step between pages 0 and 2, toggling the
 * buttons. closeTutDlg clears the sprites, unloads the current page image and re-enables movement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//チュートリアルダイアログの制御
public class TutDlgController : MonoBehaviour {

	public MainUIManager mainUIManager;

	/// <summary>
	/// Holds the sprite loaded for the current page so closeTutDlg can unload it.
	/// </summary>
	Sprite tutImgSp;
	public Image tutImg;
	public Image btnClose;
	public GameObject btnPre;
	public GameObject btnNext;

	int langNo;
	int tutPage;

	public void openTutDlg()
	{
		tutPage = 0;
		initialSetUp ();
	}

	public void closeTutDlg()
	{
		this.gameObject.SetActive (false);
		tutImg.sprite = null;
		btnClose.sprite = null;
		Resources.UnloadAsset (tutImgSp);
		Resources.UnloadUnusedAssets();
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = false;
		for (int i = 0; i < mainUIManager.moveBtns.Length; i++) {
			mainUIManager.moveBtns [i].enabled = true;
		}
	}

	void initialSetUp()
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
		setTutImg (langNo);
		btnPre.SetActive (false);
		btnNext.SetActive (true);
		btnClose.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/hintDlgBtn");
		this.gameObject.SetActive (true);
	}

	void setTutImg(int _langNo)
	{
		string ext;
		// Language 0 selects the _ja suffix and any other value selects _en, so page 1 in English
		// loads tutImg1_en.
		if (_langNo == 0) {
			ext = "_ja";
		} else {
			ext = "_en";
		}
		switch (tutPage) {
		case 0:
			tutImgSp = Resources.Load<Sprite> ("dialogImg/tutDlg/tutImg0" + ext);
			break;
		case 1:
			tutImgSp = Resources.Load<Sprite> ("dialogImg/tutDlg/tutImg1" + ext);
			break;
		case 2:
			tutImgSp = Resources.Load<Sprite> ("dialogImg/tutDlg/tutImg2" + ext);
			break;
		}
		tutImg.sprite = tutImgSp;
	}

	public void pagePre()
	{
		// Going from page 1 to 0 hides the previous button, and going from page 2 to 1 shows the
		// next button again.
		if (tutPage > 0) {
			if (tutPage == 1) {
				btnPre.SetActive (false);
			}
			if (tutPage == 2) {
				btnNext.SetActive (true);
			}
			tutPage--;
			setTutImg (langNo);
		}
	}

	public void pageNext()
	{
		// Going from page 1 to 2 hides the next button, and going from page 0 to 1 shows the
		// previous button.
		if(tutPage < 2){
			if (tutPage == 1) {
				btnNext.SetActive (false);
			}
			if (tutPage == 0) {
				btnPre.SetActive (true);
			}
			tutPage++;
			setTutImg (langNo);
		}
	}

}
