/*
 * Runs the opening scene's spoken introduction, one line per call. On start it fits the camera,
 * chooses Japanese or English from the system language, sets the speaker's name tag and hides the
 * text area. Each setComText call shows the line for the current counter and then increments it.
 * The first call reveals the text area, and the call with counter 21 loads the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//オープニング制御
public class OpController : MonoBehaviour {

	public GameObject comArea;
	public Text comText;
	public Text nameTagText;

	/// <summary>
	/// Chosen once at start; every later line follows this choice.
	/// </summary>
	private bool isLangJa;
	/// <summary>
	/// Counts setComText calls and selects the line to show, running from 0 to 21 before the scene
	/// change. Calls after 21 match no case and only increase the counter.
	/// </summary>
	private int comCnt;

	void Awake()
	{
		// Awake runs before Start, so the camera is fitted before the text is set up.
		DisplayController.AdjustCamera ();
	}

	void Start () {
		initialSetUp ();
	}

	private void initialSetUp()
	{
		//言語初期判定
		string lang = Application.systemLanguage.ToString();
		if (lang == "Japanese") {
			isLangJa = true;
		} else {
			isLangJa = false;
		}

		comCnt = 0;
		comText.text = null;
		if (isLangJa) {
			nameTagText.text = "かみさま";
		} else {
			nameTagText.text = "God";
		}
		comArea.SetActive (false);
	}

	/// <summary>
	/// Loads by name, so a scene called gameScene must be included in the build.
	/// </summary>
	private void moveToGameScene()
	{
		SceneManager.LoadScene ("gameScene");
	}

	//コメント送り
	public void setComText()
	{
		if (isLangJa) {
			//日本語

			switch(comCnt)
			{
			case 0:
				//一番最初は呼び出し
				comArea.SetActive(true);
				comText.text = "さて、";
				break;
			case 1:
				comText.text = "今日は、そなたに大事な話がある";
				break;
			case 2:
				comText.text = ".";
				break;
			case 3:
				comText.text = "..";
				break;
			case 4:
				comText.text = "...";
				break;
			case 5:
				comText.text = "そなたもすでに知っておるかもしれんが";
				break;
			case 6:
				comText.text = "わしらには代々つたわる試練があってじゃな";
				break;
			case 7:
				comText.text = "わしも、わしの父も皆受けてきたものじゃ";
				break;
			case 8:
				comText.text = "今日、そなたはそれを受けねばならぬ";
				break;
			case 9:
				comText.text = "なに、わしも乗り越えたんじゃ";
				break;
			case 10:
				comText.text = "そんなに気負うことはない";
				break;
			case 11:
				comText.text = "そなたもできると信じておる";
				break;
			case 12:
				comText.text = "...";
				break;
			case 13:
				comText.text = "今からそなたを試練の場に送る";
				break;
			case 14:
				comText.text = "まずはいろいろと探してみるとよい";
				break;
			case 15:
				comText.text = "それでは...";
				break;
			case 16:
				comText.text = "天に光を送り、この試練をクリアするのじゃ";
				break;
			case 17:
				comText.text = "そなたのことを見守っておるぞ";
				break;
			case 18:
				comText.text = ".";
				break;
			case 19:
				comText.text = "..";
				break;
			case 20:
				comText.text = "...";
				break;
			case 21:
				//ゲーム画面に遷移
				moveToGameScene();
				break;
			}
		} else {
			//英語

			switch(comCnt)
			{
			case 0:
				//一番最初は呼び出し
				comArea.SetActive(true);
				comText.text = "Well...";
				break;
			case 1:
				comText.text = "Today, I need to tell you a very important thing.";
				break;
			case 2:
				comText.text = ".";
				break;
			case 3:
				comText.text = "..";
				break;
			case 4:
				comText.text = "...";
				break;
			case 5:
				comText.text = "You might already know...";
				break;
			case 6:
				comText.text = "There is a trial which is in our family for generations.";
				break;
			case 7:
				comText.text = "All of your ancestor took the trial.";
				break;
			case 8:
				comText.text = "Today, you have to try it";
				break;
			case 9:
				comText.text = "Well, I could get over it.";
				break;
			case 10:
				comText.text = "Take it easy.";
				break;
			case 11:
				comText.text = "I believe you can get over this.";
				break;
			case 12:
				comText.text = "...";
				break;
			case 13:
				comText.text = "Now, I will send you to the trial place.";
				break;
			case 14:
				comText.text = "First, you better search around there carefully.";
				break;
			case 15:
				comText.text = "Well...";
				break;
			case 16:
				comText.text = "Send a light to the sky and get over this trial.";
				break;
			case 17:
				comText.text = "I am always watching over you.";
				break;
			case 18:
				comText.text = ".";
				break;
			case 19:
				comText.text = "..";
				break;
			case 20:
				comText.text = "...";
				break;
			case 21:
				//ゲーム画面に遷移
				moveToGameScene();
				break;
			}
		}
		// Incrementing after the switch makes the next call show the following line. For example,
		// the 22nd call sees 21 and changes the scene.
		comCnt++;
	}
}
