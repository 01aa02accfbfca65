/*
 * At launch, requests the banner ad from the Admob object, then loads the title scene.
 */
using UnityEngine;

//起動時実行
public class InitController : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GameObject.Find ("Admob").GetComponent<AdmobController> ().RequestBanner ();
	}

	void Start () {
		UnityEngine.SceneManagement.SceneManager.LoadScene ("title");
	}
}
