/*
 * Declares itemData, the per-item record that EscapeItem fills for each of its 21 slots; combine
 * and dismantle arrays stay null unless assigned.
 */
using UnityEngine;

public class EscapeItemData {
	
    public struct itemData{
		//各アイテムごとのデータを入れる
		public int itemNo;
		public string itemImgBox;
		public string itemImgDlg;
		public string exImg;
		public string exImgS;
        public string textJa;
        public string textEn;
        public bool isAbleToCombine;
        /// <summary>
        /// In every filled record, combineData and combineResult each hold exactly one number.
        /// </summary>
        public int[] combineData;
        public int[] combineResult;
        public bool isAbleToDismantle;
        public int[] dismantleResult;
    }

    //各アイテムのデータを格納しておくクラス変数。宣言はEscapeItemで実施。
}
