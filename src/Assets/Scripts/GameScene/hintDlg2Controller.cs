/*
 * Fills and shows the hint detail dialog for one of eight hints. openDlg2 runs initialSetUp, which
 * hides every panel group, sets the language text and close button, then loads a main picture plus
 * two or three sub pictures from Resources and shows the matching group. closeDlg2 hides the
 * dialog, clears every image reference, unloads unused assets and hands back to HintDlgController
 * so dialog mode ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//ヒントダイアログの制御
public class hintDlg2Controller : MonoBehaviour {

	/// <summary>
	/// Panel groups toggled per hint; each valid hint shows mainBg together with either subBg2 or
	/// subBg3.
	/// </summary>
	public GameObject mainBg;
	public GameObject subBg1;
	public GameObject subBg2;
	public GameObject subBg3;
	public GameObject btnClose;
	
	/// <summary>
	/// Backgrounds behind the main and sub pictures; which sub background gets a sprite depends on
	/// the hint.
	/// </summary>
	public Image mainImgBg;
	public Image subImgBg0;
	public Image subImgBg1;
	public Image subImgBg2;

	/// <summary>
	/// Picture slots grouped by layout: the sub2 slots fill the two-picture group and the sub3
	/// slots fill the three-picture group.
	/// </summary>
	public Image mainImg;
	public Image sub1Img0;
	public Image sub2Img0;
	public Image sub2Img1;
	public Image sub3Img0;
	public Image sub3Img1;
	public Image sub3Img2;
	public Image btnCloseImg;

	public Text hintCom;

	public HintDlgController hintDlgController;

	/// <summary>
	/// Every group is hidden first so panels from a previously shown hint do not stay visible.
	/// </summary>
	public void initialSetUp(int _flagNo)
	{
		mainBg.SetActive(false);
		subBg1.SetActive(false);
		subBg2.SetActive(false);
		subBg3.SetActive(false);
		btnClose.SetActive(false);
		string lang = Application.systemLanguage.ToString();
		if (lang == "Japanese") {
			hintCom.text = "この辺を調べると何かあるかも";
		} else {
			hintCom.text = "You will find something around these places.";
		}
		btnCloseImg.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/hintDlgBtn");
		btnClose.SetActive (true);
		mainImgBg.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/dlgHintPic1BG");
		// Hints 0, 1, 4 and 7 use the two-picture group, and hints 2, 3, 5 and 6 use the
		// three-picture group. Any other value shows no picture group, only the close button.
		switch(_flagNo)
		{
		case 0:
			subImgBg0.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite> ("dialogImg/hintImg/hint0");
			sub2Img0.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint0_s1");
			sub2Img1.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint0_s0");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;
		case 1:
			subImgBg1.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/dlgHintPic2BG");
			mainImg.sprite = Resources.Load<Sprite> ("dialogImg/hintImg/hint1");
			sub2Img0.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint1_s0");
			sub2Img1.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint0_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;
		case 2:
			subImgBg0.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/dlgHintPic2BG");
			mainImg.sprite = Resources.Load<Sprite> ("dialogImg/hintImg/hint2");
			sub3Img0.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint2_s0");
			sub3Img1.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint2_s1");
			sub3Img2.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint0_s1");
			mainBg.SetActive (true);
			subBg3.SetActive(true);
			break;
		case 3:
			subImgBg0.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite> ("dialogImg/hintImg/hint3");
			sub3Img0.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint3_s0");
			sub3Img1.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint3_s1");
			sub3Img2.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint3_s2");
			mainBg.SetActive (true);
			subBg3.SetActive(true);
			break;
		case 4:
			subImgBg1.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite> ("dialogImg/hintImg/hint4");
			sub2Img0.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint4_s0");
			sub2Img1.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint4_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;
		case 5:
			subImgBg0.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite> ("dialogImg/hintImg/hint5");
			sub3Img0.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint5_s0");
			sub3Img1.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint5_s1");
			sub3Img2.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint5_s2");
			mainBg.SetActive (true);
			subBg3.SetActive(true);
			break;
		case 6:
			subImgBg0.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite> ("dialogImg/hintImg/hint6");
			sub3Img0.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint6_s0");
			sub3Img1.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint6_s1");
			sub3Img2.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint6_s2");
			mainBg.SetActive (true);
			subBg3.SetActive(true);
			break;
		case 7:
			subImgBg1.sprite = Resources.Load<Sprite> ("dialogImg/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite> ("dialogImg/hintImg/hint7");
			sub2Img0.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint7_s0");
			sub2Img1.sprite = Resources.Load<Sprite> ("dialogImg/hintSubImg/hint7_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;

		}
	}

	/// <summary>
	/// Content is set before activation, so the dialog first appears with this hint's pictures.
	/// </summary>
	public void openDlg2(int _flagNo)
	{
		initialSetUp (_flagNo);
		this.gameObject.SetActive (true);
	}

	/// <summary>
	/// Clearing each sprite reference before UnloadUnusedAssets lets the loaded hint textures be
	/// released. closeHintDlg then hides the parent dialog and restores movement.
	/// </summary>
	public void closeDlg2()
	{
		this.gameObject.SetActive (false);
		btnCloseImg.sprite = null;
		mainImgBg.sprite = null;
		subImgBg0.sprite = null;
		subImgBg1.sprite = null;
		subImgBg2.sprite = null;
		mainImg.sprite = null;
		sub1Img0.sprite = null;
		sub2Img0.sprite = null;
		sub2Img1.sprite = null;
		sub3Img0.sprite = null;
		sub3Img1.sprite = null;
		sub3Img2.sprite = null;
		Resources.UnloadUnusedAssets ();
		hintDlgController.closeHintDlg ();
	}
		
}
