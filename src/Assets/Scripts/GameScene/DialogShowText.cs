/*
 * Opens a clear-text dialog; closing it erases all PlayerPrefs and loads the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogShowText : MonoBehaviour {


    int textMode;
    public GameObject clearText;

    public void Open(int _val){
        textMode = _val;
        this.gameObject.SetActive(true);
        clearText.SetActive(true);
    }

    public void Close(){
        this.gameObject.SetActive(false);
        // Deleting before the load means the title scene starts with no stored preferences.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("title");
    }
}
