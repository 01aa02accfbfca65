/*
 * Declares iBox, the per-slot record of item number, possession and selection.
 */
using UnityEngine;

public class ItemBox {
    
	public struct iBox {
    	//各アイテムごとのデータを入れる
    	public int itemNo;
    	public bool isPossess;
    	public bool isSelected;
    }
}
