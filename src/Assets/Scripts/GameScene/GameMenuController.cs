/*
 * Runs the in-game menu dialog. Opening it sets GamesceneController's dialog-mode flag, disables
 * the main UI's move buttons and loads the menu sprites from Resources; closing reverses each step
 * and frees those sprites. The menu buttons lead to the tutorial dialog, to the title scene after
 * stopping background music, or back to the game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMenuController : MonoBehaviour {

	public MainUIManager mainUIManager;
	public TutDlgController tutDlgController;
	public Image gmBgImg;
	public Image btnTutImg;
	public Image btnHomeImg;
	public Image btnBackImg;

	public void openGmDlg(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode = true;

        for (int i = 0; i < mainUIManager.moveBtns.Length; i++)
        {
            mainUIManager.moveBtns[i].enabled = false;
        }

        // The sprites are assigned before activation, so the dialog never appears with blank
        // images.
        initialSetUp();
        this.gameObject.SetActive(true);
	}

	public void closeGmDlg(){
        this.gameObject.SetActive(false);
        // Clearing every sprite reference first lets UnloadUnusedAssets release the textures that
        // initialSetUp loaded.
        gmBgImg.sprite = null;
		btnTutImg.sprite = null;
		btnHomeImg.sprite = null;
		btnBackImg.sprite = null;
        Resources.UnloadUnusedAssets();
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode = false;

        for (int i = 0; i < mainUIManager.moveBtns.Length; i++)
        {
            mainUIManager.moveBtns[i].enabled = true;
        }
    }

	void initialSetUp(){
		gmBgImg.sprite =  Resources.Load<Sprite>("dialogImg/gameMenuDlg/gameMenuBG");
		btnTutImg.sprite =  Resources.Load<Sprite>("dialogImg/gameMenuDlg/btn_gm_tut");
		btnHomeImg.sprite =  Resources.Load<Sprite>("dialogImg/gameMenuDlg/btn_gm_home");
		btnBackImg.sprite =  Resources.Load<Sprite>("dialogImg/gameMenuDlg/btn_gm_back");
	}


    public void openTut()
    {
        tutDlgController.openTutDlg();
    }

    public void backToTitle()
    {
        // Music is stopped first because the sound object persists across scene loads.
        SoundController.Instance.StopBGM();
        SceneManager.LoadScene("title");
    }

    public void backToGame()
    {
        closeGmDlg();
    }
}
