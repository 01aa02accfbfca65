/*
 * Holds one item box slot's number, record, owning controller and image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBoxController : MonoBehaviour {
	public int boxNo;
    public ItemBox.iBox i_box;
    public ItemController itembox_root;
    public Image itemImage;         // アイテムが入る枠
}
