/*
 * Builds the fixed table of 21 item records (indices 0–20) used for the item box and item dialogs.
 * Each record holds its own index, resource paths for box and dialog images, optional extra image
 * paths, Japanese and English names, and combine and dismantle data. Because itemData is a struct,
 * every slot exists as soon as the array is created, but its strings and arrays stay null until
 * initialSetUp runs. initialSetUp must therefore be called before any record is read.
 */
using UnityEngine;

/// <summary>
/// Each itemNo is set equal to its array index, so a record can be found by index or matched by its
/// number.
/// </summary>
public class EscapeItem : MonoBehaviour {
	//---------------publicの変数宣言エリア---------------
	public EscapeItemData.itemData[] itemInfo = new EscapeItemData.itemData[21];  //各アイテムのデータを格納し重クラス
	//--------------------------------------------------


    //各アイテムの名称、プレハブ動的生成時のパス、アイテム合成用データ、アイテム解体用データ
    public void initialSetUp() {
        /*以下、0個目から。アイテム合成の材料情報、合成結果二が入っている*/

        //0個目 紙くず
        itemInfo[0].itemNo = 0;
		// Image paths follow the pattern "items/<folder>/item<index>", one folder for the box
		// image and one for the dialog image.
		itemInfo[0].itemImgBox = "items/forItembox/item0";
		itemInfo[0].itemImgDlg = "items/forDlg/item0";
		// A null exImg or exImgS marks an item with no extra image; only items 1, 4, 10, 11 and 13
		// set exImg.
		itemInfo[0].exImg = null;
		itemInfo[0].exImgS = null;
        // Both a Japanese and an English name are stored; choosing between them is left to the
        // reader of the record.
        itemInfo[0].textJa = "紙くず";
        itemInfo[0].textEn = "waste paper";
        // When isAbleToCombine is false, combineData and combineResult are never assigned and stay
        // null.
        itemInfo[0].isAbleToCombine = false;
        itemInfo[0].isAbleToDismantle = false;

        ////////////////////////////////////////

        //1個目 メダル
        itemInfo[1].itemNo = 1;
		itemInfo[1].itemImgBox = "items/forItembox/item1";
		itemInfo[1].itemImgDlg = "items/forDlg/item1";
		// Item 1 has an extra dialog image but no extra box image (exImgS null), unlike items 4,
		// 10, 11 and 13, which set both.
		itemInfo[1].exImg = "items/forDlgEx/item1";
		itemInfo[1].exImgS = null;
        itemInfo[1].textJa = "メダル";
        itemInfo[1].textEn = "medal";
        itemInfo[1].isAbleToCombine = false;
        // Item 1 is the only item that can be dismantled; dismantleResult lists the items it
        // yields, here item 2 and item 3.
        itemInfo[1].isAbleToDismantle = true;
        itemInfo[1].dismantleResult = new int[2] { 2, 3 };

        ////////////////////////////////////////

        //2個目 メダル１
        itemInfo[2].itemNo = 2;
		itemInfo[2].itemImgBox = "items/forItembox/item2";
		itemInfo[2].itemImgDlg = "items/forDlg/item2";
		itemInfo[2].exImg = null;
		itemInfo[2].exImgS = null;
        itemInfo[2].textJa = "メダル１";
        itemInfo[2].textEn = "medal1";
        itemInfo[2].isAbleToCombine = false;
        itemInfo[2].isAbleToDismantle = false;

        ////////////////////////////////////////

        //3個目　メダル2
        itemInfo[3].itemNo = 3;
		itemInfo[3].itemImgBox = "items/forItembox/item3";
		itemInfo[3].itemImgDlg = "items/forDlg/item3";
		itemInfo[3].exImg = null;
		itemInfo[3].exImgS = null;
        itemInfo[3].textJa = "メダル２";
        itemInfo[3].textEn = "medal2";
        itemInfo[3].isAbleToCombine = false;
        itemInfo[3].isAbleToDismantle = false;

        ////////////////////////////////////////

        //4個目  円錐
        itemInfo[4].itemNo = 4;
		// Item 4 sets both extra image paths, one in the dialog-extra folder and one in the
		// box-extra folder.
		itemInfo[4].itemImgBox = "items/forItembox/item4";
		itemInfo[4].itemImgDlg = "items/forDlg/item4";
		itemInfo[4].exImg = "items/forDlgEx/item4";
		itemInfo[4].exImgS = "items/forItemboxEx/item4";
        itemInfo[4].textJa = "円錐";
        itemInfo[4].textEn = "cone";
        itemInfo[4].isAbleToCombine = false;
        itemInfo[4].isAbleToDismantle = false;

        ////////////////////////////////////////

        // 5個目  スポイト
        itemInfo[5].itemNo = 5;
		itemInfo[5].itemImgBox = "items/forItembox/item5";
		itemInfo[5].itemImgDlg = "items/forDlg/item5";
		itemInfo[5].exImg = null;
		itemInfo[5].exImgS = null;
        // Items 5, 6 and 7 share the same names but point to different image files, so they are
        // told apart by index only.
        itemInfo[5].textJa = "スポイト";
        itemInfo[5].textEn = "dropper";
        itemInfo[5].isAbleToCombine = false;
        itemInfo[5].isAbleToDismantle = false;

        ////////////////////////////////////////

        //6個目 スポイト
        itemInfo[6].itemNo = 6;
		itemInfo[6].itemImgBox = "items/forItembox/item6";
		itemInfo[6].itemImgDlg = "items/forDlg/item6";
		itemInfo[6].exImg = null;
		itemInfo[6].exImgS = null;
        itemInfo[6].textJa = "スポイト";
        itemInfo[6].textEn = "dropper";
        itemInfo[6].isAbleToCombine = false;
        itemInfo[6].isAbleToDismantle = false;

        ////////////////////////////////////////

        //7個目 スポイト
        itemInfo[7].itemNo = 7;
		itemInfo[7].itemImgBox = "items/forItembox/item7";
		itemInfo[7].itemImgDlg = "items/forDlg/item7";
		itemInfo[7].exImg = null;
		itemInfo[7].exImgS = null;
        itemInfo[7].textJa = "スポイト";
        itemInfo[7].textEn = "dropper";
        itemInfo[7].isAbleToCombine = false;
        itemInfo[7].isAbleToDismantle = false;

        ////////////////////////////////////////

        //8個目 木の棒
        itemInfo[8].itemNo = 8;
		itemInfo[8].itemImgBox = "items/forItembox/item8";
		itemInfo[8].itemImgDlg = "items/forDlg/item8";
		itemInfo[8].exImg = null;
		itemInfo[8].exImgS = null;
        itemInfo[8].textJa = "木の棒1";
        itemInfo[8].textEn = "wood stick1";
        // combineData holds the partner item number and combineResult the number produced. Item 8
        // with item 19 gives item 17.
        itemInfo[8].isAbleToCombine = true;
        itemInfo[8].combineData = new int[] {19};
        itemInfo[8].combineResult = new int[] {17};
        itemInfo[8].isAbleToDismantle = false;

        ////////////////////////////////////////

        //9個目 木の棒2
        itemInfo[9].itemNo = 9;
		itemInfo[9].itemImgBox = "items/forItembox/item9";
		itemInfo[9].itemImgDlg = "items/forDlg/item9";
		itemInfo[9].exImg = null;
		itemInfo[9].exImgS = null;
        itemInfo[9].textJa = "木の棒2";
        itemInfo[9].textEn = "wood stick2";
        // Item 9 with item 20 gives item 18.
        itemInfo[9].isAbleToCombine = true;
        itemInfo[9].combineData = new int[] {20};
        itemInfo[9].combineResult = new int[] {18};
        itemInfo[9].isAbleToDismantle = false;

        ////////////////////////////////////////

        //10個目  焼印1
        itemInfo[10].itemNo = 10;
		itemInfo[10].itemImgBox = "items/forItembox/item10";
		itemInfo[10].itemImgDlg = "items/forDlg/item10";
		itemInfo[10].exImg = "items/forDlgEx/item10";
		itemInfo[10].exImgS = "items/forItemboxEx/item10";
        itemInfo[10].textJa = "焼印1";
        // Items 10 and 19 share the English name "brand stick1" but are separate entries. Only 19
        // has combine data, and only 10 has extra images.
        itemInfo[10].textEn = "brand stick1";
        itemInfo[10].isAbleToCombine = false;
        itemInfo[10].isAbleToDismantle = false;

        ////////////////////////////////////////

        //11個目   焼印2
        itemInfo[11].itemNo = 11;
		itemInfo[11].itemImgBox = "items/forItembox/item11";
		itemInfo[11].itemImgDlg = "items/forDlg/item11";
		itemInfo[11].exImg = "items/forDlgEx/item11";
		itemInfo[11].exImgS = "items/forItemboxEx/item11";
        itemInfo[11].textJa = "焼印2";
        itemInfo[11].textEn = "brand stick2";
        itemInfo[11].isAbleToCombine = false;
        itemInfo[11].isAbleToDismantle = false;

        ////////////////////////////////////////

        //12個目   ゾンビ人形
        itemInfo[12].itemNo = 12;
		itemInfo[12].itemImgBox = "items/forItembox/item12";
		itemInfo[12].itemImgDlg = "items/forDlg/item12";
		itemInfo[12].exImg = null;
		itemInfo[12].exImgS = null;
        itemInfo[12].textJa = "ゾンビ人形";
        itemInfo[12].textEn = "zombie doll";
        itemInfo[12].isAbleToCombine = false;
        itemInfo[12].isAbleToDismantle = false;

        ////////////////////////////////////////

        //13個目  メモ
        itemInfo[13].itemNo = 13;
		itemInfo[13].itemImgBox = "items/forItembox/item13";
		itemInfo[13].itemImgDlg = "items/forDlg/item13";
		itemInfo[13].exImg = "items/forDlgEx/item13";
		itemInfo[13].exImgS = "items/forItemboxEx/item13";
        itemInfo[13].textJa = "メモ";
        itemInfo[13].textEn = "memo";
        itemInfo[13].isAbleToCombine = false;
        itemInfo[13].isAbleToDismantle = false;

        ////////////////////////////////////////

        //14個目  小さな鍵
        itemInfo[14].itemNo = 14;
		itemInfo[14].itemImgBox = "items/forItembox/item14";
		itemInfo[14].itemImgDlg = "items/forDlg/item14";
		itemInfo[14].exImg = null;
		itemInfo[14].exImgS = null;
        itemInfo[14].textJa = "小さな鍵";
        itemInfo[14].textEn = "small key";
        itemInfo[14].isAbleToCombine = false;
        itemInfo[14].isAbleToDismantle = false;

        ////////////////////////////////////////

        //15個目  出口の鍵
        itemInfo[15].itemNo = 15;
		itemInfo[15].itemImgBox = "items/forItembox/item15";
		itemInfo[15].itemImgDlg = "items/forDlg/item15";
		itemInfo[15].exImg = null;
		itemInfo[15].exImgS = null;
        itemInfo[15].textJa = "出口の鍵";
        itemInfo[15].textEn = "exit key";
        itemInfo[15].isAbleToCombine = false;
        itemInfo[15].isAbleToDismantle = false;

        ////////////////////////////////////////

        //16個目  マッチ
        itemInfo[16].itemNo = 16;
		itemInfo[16].itemImgBox = "items/forItembox/item16";
		itemInfo[16].itemImgDlg = "items/forDlg/item16";
		itemInfo[16].exImg = null;
		itemInfo[16].exImgS = null;
        itemInfo[16].textJa = "マッチ";
        itemInfo[16].textEn = "match box";
        itemInfo[16].isAbleToCombine = false;
        itemInfo[16].isAbleToDismantle = false;

        ////////////////////////////////////////

        //17個目 木の棒１
        itemInfo[17].itemNo = 17;
		itemInfo[17].itemImgBox = "items/forItembox/item17";
		itemInfo[17].itemImgDlg = "items/forDlg/item17";
		itemInfo[17].exImg = null;
		itemInfo[17].exImgS = null;
        itemInfo[17].textJa = "木の棒１";
        itemInfo[17].textEn = "wood stick1";
        // Item 17 is the result of combining 8 and 19 and cannot be combined any further.
        itemInfo[17].isAbleToCombine = false;
        itemInfo[17].isAbleToDismantle = false;

        ////////////////////////////////////////

        //18個目  木の棒2
        itemInfo[18].itemNo = 18;
		itemInfo[18].itemImgBox = "items/forItembox/item18";
		itemInfo[18].itemImgDlg = "items/forDlg/item18";
		itemInfo[18].exImg = null;
		itemInfo[18].exImgS = null;
        itemInfo[18].textJa = "木の棒2";
        itemInfo[18].textEn = "wood stick2";
        // Item 18 is the result of combining 9 and 20 and is likewise final.
        itemInfo[18].isAbleToCombine = false;
        itemInfo[18].isAbleToDismantle = false;

        ////////////////////////////////////////

        //19個目  焼印１
        itemInfo[19].itemNo = 19;
		itemInfo[19].itemImgBox = "items/forItembox/item19";
		itemInfo[19].itemImgDlg = "items/forDlg/item19";
		itemInfo[19].exImg = null;
		itemInfo[19].exImgS = null;
        itemInfo[19].textJa = "焼印１";
        itemInfo[19].textEn = "brand stick1";
        // This mirrors item 8: 19 with 8 also gives 17, so the pair combines the same way
        // whichever item is chosen first.
        itemInfo[19].isAbleToCombine = true;
        itemInfo[19].combineData = new int[] {8};
        itemInfo[19].combineResult = new int[] {17};
        itemInfo[19].isAbleToDismantle = false;

        ////////////////////////////////////////

        //20個目  焼印2
        itemInfo[20].itemNo = 20;
		itemInfo[20].itemImgBox = "items/forItembox/item20";
		itemInfo[20].itemImgDlg = "items/forDlg/item20";
		itemInfo[20].exImg = null;
		itemInfo[20].exImgS = null;
        itemInfo[20].textJa = "焼印2";
        itemInfo[20].textEn = "brand stick2";
        // This mirrors item 9: 20 with 9 gives 18.
        itemInfo[20].isAbleToCombine = true;
        itemInfo[20].combineData = new int[] {9};
        itemInfo[20].combineResult = new int[] {18};
        itemInfo[20].isAbleToDismantle = false;
    }
}
