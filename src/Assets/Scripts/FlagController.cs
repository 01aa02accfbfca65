/*
 * Keeps two integer arrays of progress flags (101 place flags, 50 gimmick flags) and stores each
 * in PlayerPrefs as one comma-joined string. Access goes through Instance, which finds the scene's
 * FlagController on first use. Each load method parses the stored string back into its array,
 * using the current array values when nothing is saved yet. Each save method sets one entry, then
 * rewrites and saves the whole array.
 */
using UnityEngine;
using System;

/*ゲームクリアに必要な操作などが、どの程度完了したのかを制御するためのフラグを制御するコンポーネント*/
public class FlagController : MonoBehaviour {
	//---------------非publicの変数宣言エリア---------------
    protected static FlagController mInstance;
    //--------------------------------------------------

	//---------------publicの変数宣言エリア---------------
    public int[] flagNo = new int[101];                //このゲームクリアに必要な判定フラグの変数。
	public int[] gimmickFlagNo = new int[50];         //このゲームクリアに必要なギミック操作フラグの変数。
	//--------------------------------------------------
	
	private const string KEY_FLAG = "placeFlag";      //ローカルデータに保存する判定フラグのキー
	private const string KEY_GIMMICK = "gimmickFlag"; //ローカルデータに保存するギミック操作フラグのキー

	//****************************************************************
    private FlagController() {    }
    public static FlagController Instance {
        get {
            // The lookup runs only while mInstance is null. If no FlagController is in the scene,
            // it logs "Flag err" and returns null, so the caller's member access fails.
            if(mInstance == null) {
				//アプリケーション内のインスタンスを探してくれる
                mInstance = (FlagController)FindObjectOfType(typeof(FlagController));
                if (mInstance == null) { Debug.Log("Flag err"); }
            } return mInstance;
        }
    }
    //****************************************************************
    //******  開始時のフラグ読み込み　保存データがなければ現在の値を使う
    public void loadFlag() {
		
        string DATA = string.Empty;

        // This builds a default string from the current values, e.g. [0, 2, 0] gives "0,2,0,". The
        // trailing empty piece is dropped by RemoveEmptyEntries when splitting.
        for (int i = 0; i < flagNo.Length; i++) { DATA += flagNo[i] + ","; }
        //所定のキーからフラグデータ読み込む
        string FLAG_DATA = PlayerPrefs.GetString(KEY_FLAG,DATA);
        // The parse loop expects at least flagNo.Length pieces. A stored string with fewer pieces
        // makes the indexing throw, and a non-numeric piece makes int.Parse throw.
        string[] flg_data = FLAG_DATA.Split(new[] {","},StringSplitOptions.RemoveEmptyEntries);

        //読み込んだデータをフラグ配列に入れる
        for (int i = 0; i < flagNo.Length; i++) { flagNo[i] = int.Parse(flg_data[i]); }
    }
    
    //********************
	//***** フラグをセーブ
    public void saveFlag(int _placeNo, int _flagNo)
    {
		string DATA = string.Empty;
        // _placeNo must be 0–100. The whole array is rewritten each time, so every flag on disk
        // matches memory after this call.
        flagNo[_placeNo] = _flagNo;

        for (int i = 0; i < flagNo.Length; i++){ DATA += flagNo[i] + ","; }
        PlayerPrefs.SetString(KEY_FLAG, DATA);
        PlayerPrefs.Save();
    }
	
	//********************
	//***** ギミックフラグ読込
	public void loadGimmickFlag() {
        string DATA = string.Empty;

        for (int i = 0; i < gimmickFlagNo.Length; i++) { DATA += gimmickFlagNo[i] + ","; }
        //所定のキーからフラグデータ読み込む
        string FLAG_DATA = PlayerPrefs.GetString(KEY_GIMMICK,DATA);
        string[] flg_data = FLAG_DATA.Split(new[] {","},StringSplitOptions.RemoveEmptyEntries);

        //読み込んだデータをフラグ配列に入れる
        for (int i = 0; i < gimmickFlagNo.Length; i++) { gimmickFlagNo[i] = int.Parse(flg_data[i]); }
	}
	
	//********************
	//***** ギミックフラグをセーブ
    public void saveGimmickFlag(int _gimmickNo, int _flagNo)
    {
		string DATA = string.Empty;
        // _gimmickNo must be 0–49; otherwise this works the same as saveFlag, but under the
        // gimmick key.
        gimmickFlagNo[_gimmickNo] = _flagNo;

        for (int i = 0; i < gimmickFlagNo.Length; i++){ DATA += gimmickFlagNo[i] + ","; }
        PlayerPrefs.SetString(KEY_GIMMICK, DATA);
        PlayerPrefs.Save();
    }

}
