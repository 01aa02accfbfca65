/*
 * Holds the left, center and right movement buttons and the place index each one leads to.
 * initMoveBtns hides the buttons and clears their targets. Each Set method then shows its button
 * and stores the target when given a place object, or hides the button when given null. Targets
 * are found by position in GamesceneController.places.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveBtnController : MonoBehaviour
{

    public Button leftBtn;
    public Button centerBtn;
    public Button rightBtn;

    public GameObject leftBtnObj;
    public GameObject centerBtnObj;
    public GameObject rightBtnObj;

    public int leftMovePlaceNo;
    public int centerMovePlaceNo;
    public int rightMovePlaceNo;

    // Left, Center, Right の移動先を初期化する
    public void initMoveBtns()
    {
        // -1 means no target, which is also what SearchPlaceNo returns for an object not in
        // places.
        this.leftMovePlaceNo = -1;
        this.centerMovePlaceNo = -1;
        this.rightMovePlaceNo = -1;

        leftBtnObj = GameObject.Find("MoveBtnLeft");
        centerBtnObj = GameObject.Find("MoveBtnCenter");
        rightBtnObj = GameObject.Find("MoveBtnRight");
        // Each button is hidden only when its named scene object is found; the object hidden is
        // the one holding the button's CanvasRenderer.
        if (leftBtnObj != null) {
            this.leftBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
        if (centerBtnObj != null)
        {
            this.centerBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
        if (rightBtnObj != null)
        {
            this.rightBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
    }

    // Left の移動先のゲームオブジェクトを設定する
    public void SetLeftMovePlaceNo(GameObject _obj)
    {
        if (_obj != null)
        {
            this.leftBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(true);
            this.leftMovePlaceNo = SearchPlaceNo(_obj);
        }
        else
        {
            // Hiding leaves leftMovePlaceNo at its previous value; the center and right setters
            // behave the same way.
            this.leftBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
    }

    // Center の移動先のゲームオブジェクトを設定する
    public void SetCenterMovePlaceNo(GameObject _obj)
    {
        if (_obj != null)
        {
            this.centerBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(true);
            this.centerMovePlaceNo = SearchPlaceNo(_obj);
        }
        else
        {
            this.centerBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
    }

    // Right の移動先のゲームオブジェクトを設定する
    public void SetRightMovePlaceNo(GameObject _obj)
    {
        if (_obj != null)
        {
            this.rightBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(true);
            this.rightMovePlaceNo = SearchPlaceNo(_obj);
        }
        else
        {
            this.rightBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
    }

    // 渡されたゲームオブジェクトからplaceNoを検索して返す
    private int SearchPlaceNo(GameObject _obj)
    {
        int ret = -1;
        if (_obj != null)
        {
                    // Returns the first index whose entry is the same object, or -1 when none is.
                    for (int i = 0; i < GameObject.Find("GamesceneController").GetComponent<GamesceneController>().places.Length; i++)
                    {
                        if (GameObject.Find("GamesceneController").GetComponent<GamesceneController>().places[i] == _obj)
                        {
                            ret = i;
                            break;
                        }
                    }       
        }
        return ret;
    }
}
