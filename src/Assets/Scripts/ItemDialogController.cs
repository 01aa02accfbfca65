/*
 * Shows the item detail dialog. Opening loads its background, close button and item sprite, fills
 * the text by system language, sets the scene's dialog flag and disables the move buttons. The two
 * close methods undo this and then ask ItemController to redraw the item boxes: closeItemDialog
 * goes through dialogClose, which also resets selection and dialog mode, and closeItemDialog2 goes
 * through dialogClose2, which leaves that to its caller.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDialogController : MonoBehaviour {

    public Image itemImage;
    public Button closeButton;
    public Image dialogItemImg;
    public Text itemText;
    public MainUIManager mainUIManager;
    public EscapeItem escapeItem;

    Sprite itemDlgBgImg;
    Sprite itemDlgCloseBtnImg;
    Sprite itemImg;

    public Image itemDlgBg;
    public Button itemDlgCloseBtn;

    public void openItemDialog(int _itemNo, int _imgVal) {

        string language = Application.systemLanguage.ToString();

        itemDlgBgImg = Resources.Load<Sprite>("dialogImg/itemDlg/itemDlgBG");
        itemDlgBg.sprite = itemDlgBgImg;
        itemDlgCloseBtnImg = Resources.Load<Sprite>("dialogImg/itemDlg/BtnClose");
        itemDlgCloseBtn.GetComponent<Image>().sprite = itemDlgCloseBtnImg;

        // Any system language other than Japanese uses the English text.
        if (language == "Japanese")
        {
            itemText.text = escapeItem.itemInfo[_itemNo].textJa;
        }
        else
        {
            itemText.text = escapeItem.itemInfo[_itemNo].textEn;
        }
        
        gameObject.SetActive(true);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode = true;
        // An _imgVal of 1 selects the alternate dialog image folder and any other value the normal
        // one; both look up "item" plus the item number.
        if (_imgVal == 1) {
            itemImg = Resources.Load<Sprite>("items/forDlgEx/item" +_itemNo);
        }
        else {
            itemImg = Resources.Load<Sprite>("items/forDlg/item" + _itemNo);
        }
        dialogItemImg.sprite = itemImg;
        for (int i = 0; i < mainUIManager.moveBtns.Length; i++) {
            mainUIManager.moveBtns[i].enabled = false;
        }
        //diralogが開いてる間は移動を制限
    }

    public void closeItemDialog()
    {
        gameObject.SetActive(false);

        itemDlgBg.sprite = null;
        itemDlgCloseBtn.GetComponent<Image>().sprite = null;
        dialogItemImg.sprite = null;
        // Unloads the sprites the three fields hold now; after switchItemImg, that is the switched
        // image.
        Resources.UnloadAsset(itemDlgBgImg);
        Resources.UnloadAsset(itemDlgCloseBtnImg);
        Resources.UnloadAsset(itemImg);
        Resources.UnloadUnusedAssets();

        for (int i = 0; i < mainUIManager.moveBtns.Length; i++)
        {
            mainUIManager.moveBtns[i].enabled = true;
        }

        GameObject.Find("ItemBoxes").GetComponent<ItemController>().dialogClose();
    }

    public void closeItemDialog2()
    {
        gameObject.SetActive(false);

        itemDlgBg.sprite = null;
        itemDlgCloseBtn.GetComponent<Image>().sprite = null;
        dialogItemImg.sprite = null;
        Resources.UnloadAsset(itemDlgBgImg);
        Resources.UnloadAsset(itemDlgCloseBtnImg);
        Resources.UnloadAsset(itemImg);
        Resources.UnloadUnusedAssets();

        for (int i = 0; i < mainUIManager.moveBtns.Length; i++)
        {
            mainUIManager.moveBtns[i].enabled = true;
        }

        GameObject.Find("ItemBoxes").GetComponent<ItemController>().dialogClose2();
    }

    /// <summary>
    /// Loads a sprite by Resources path and shows it as the dialog image without changing the saved
    /// image variant.
    /// </summary>
    public void switchItemImg(string _itemStr) {
        Debug.Log(_itemStr);
        itemImg = Resources.Load<Sprite>(_itemStr);
        dialogItemImg.sprite = itemImg;
    }

}
