/*
 * Keeps the player's inventory as a row of item boxes and saves each box's item number and image
 * variant in PlayerPrefs under "boxitem"+index and "boxitemimg"+index. initialSetup must run
 * first, because it creates the cache arrays and rebuilds every box from saved data. Taps go
 * through checkItemboxStatus: a first tap selects an item, a second tap opens the
 * ItemDialogController dialog, and while the dialog is open a tap picks a combine partner.
 * itemCombine then combines two items, flips an item's alternate image or dismantles it, using
 * itemGet and itemUse. The dialog's close methods call dialogClose or dialogClose2 to redraw the
 * boxes from the saved values.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アイテム情報を配列で持たせています。[ItembBox]に情報を渡しています。
/// 
/// boxは右から埋まっていって、nullのときは[ItembBox]の画像が出ない仕様です。
/// </summary>
public class ItemController : MonoBehaviour
{
	/// <summary>
	/// Box order sets the index used for the PlayerPrefs keys and for items, itemData and
	/// itemImgData.
	/// </summary>
	public ItemBoxController[] itemboxes;
	[SerializeField]
	Sprite[] items = new Sprite[7];
	/// <summary>
	/// Saved item number per box; -1 marks an empty box.
	/// </summary>
	private int[] itemData;
	/// <summary>
	/// Saved image variant per box: 0 means the normal image, and any other value (1 as written
	/// here) means the alternate one.
	/// </summary>
	private int[] itemImgData;
	public Sprite itemboxDefFrame;
	public Sprite itemboxSelected;
	[SerializeField]
	public int selectedItemNo = -1;
	[SerializeField]
	public int combineItemNo = -1;
	public ItemDialogController itemDialog;
	public Image dialogItemImg;
	[SerializeField]
	public bool dismantleMode;
	public EscapeItem escapeItem;
	public GameObject smartPhoneCanvas;

	private const string KEY_ITEM = "boxitem";
	private const string KEY_ITEMIMG = "boxitemimg";

	public void initialSetup()
	{
		escapeItem.initialSetUp();
		this.dismantleMode = false;
		this.itemData = new int[this.itemboxes.Length];
		this.itemImgData = new int[this.itemboxes.Length];

		// アイテム情報の取得
		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			// Missing keys default to -1 (empty) and 0 (normal image), so a fresh save starts with
			// every box empty.
			this.itemData[i] = PlayerPrefs.GetInt(KEY_ITEM + i, -1); //記録を取りだしboxに代入
			this.itemImgData[i] = PlayerPrefs.GetInt(KEY_ITEMIMG + i, 0);

			//initialize
			this.itemboxes[i].GetComponent<Button>().interactable = false;
			this.itemboxes[i].itemImage.enabled = false;
			this.itemboxes[i].i_box.isPossess = false;
			this.itemboxes[i].i_box.isSelected = false;
			this.itemboxes[i].i_box.itemNo = this.itemData[i];
			this.itemboxes[i].itembox_root = this; //この部分では継承元のItemControllerを参照

			if (itemData[i] != -1)
			{
				this.itemboxes[i].GetComponent<Button>().interactable = true;
				this.itemboxes[i].itemImage.enabled = true; //ボタンをinteractable、imgを表示させる
				if (itemImgData[i] == 0)
				{
					// Variant 0 shows the item's box image; any other saved variant shows its
					// small alternate image exImgS.
					this.items[i] = Resources.Load<Sprite>(escapeItem.itemInfo[itemData[i]].itemImgBox);
				}
				else
				{
					this.items[i] = Resources.Load<Sprite>(escapeItem.itemInfo[itemData[i]].exImgS);
				}
				this.itemboxes[i].itemImage.sprite = this.items[i];
				this.itemboxes[i].i_box.isPossess = true; //boxの中身のitem情報とイメージのセット、isPossessをtrue


			}
		}
	}

	public bool retItemImgInfo(int _itemNo)
	{
		bool ret = false;
		for (int j = 0; j < this.itemboxes.Length; j++)
		{
			// Only a selected box holding the item counts, and if several match, the last one
			// decides. Returns true when that box shows the normal image, and false when it shows
			// the alternate image or no selected box matches.
			if (itemboxes[j].i_box.itemNo == _itemNo && itemboxes[j].i_box.isSelected)
			{
				if (PlayerPrefs.GetInt(KEY_ITEMIMG + j, 0) == 0)
				{
					ret = true;
				}
				else
				{
					ret = false;
				}
			}
		}
		return ret;
	}

	public bool itemGet(int _itemNo)
	{
		Debug.Log("item get");
		bool ret = false;
		int boxNo = -1;

		// checkVacant gives the lowest-index empty box, or -1 when every box is full.
		boxNo = checkVacant();

		if (boxNo != -1)
		{
			ret = true;

			this.itemboxes[boxNo].GetComponent<Button>().interactable = true;
			this.itemboxes[boxNo].itemImage.enabled = true;
			this.items[boxNo] = Resources.Load<Sprite>(escapeItem.itemInfo[_itemNo].itemImgBox);
			this.itemboxes[boxNo].itemImage.sprite = this.items[boxNo];
			this.itemboxes[boxNo].i_box.isPossess = true;
			this.itemboxes[boxNo].i_box.itemNo = _itemNo;
			this.itemboxes[boxNo].i_box.isSelected = false;
			// Only the item number is saved; the image key is left as itemUse set it (0) when the
			// box was emptied.
			PlayerPrefs.SetInt(KEY_ITEM + boxNo, _itemNo);
			PlayerPrefs.Save();

			// Parts received through dismantleItem arrive while dismantleMode is still set, so
			// they do not each open a dialog.
			if (!this.dismantleMode)
			{
				this.itemDialog.openItemDialog(_itemNo, 0);
			}

			SoundController.Instance.PlaySE("pon");

		}

		//以下SelectedをきっているかtrueにするかのswitchItemboxFramingのような処理
		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			if (this.itemboxes[i].i_box.isPossess)
			{
				itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
				itemboxes[i].i_box.isSelected = false;
			}
		}
		if (boxNo != -1)
		{
			selectedItemNo = _itemNo;                          //2枚目の枠だけ選択状態
			itemboxes[boxNo].GetComponent<Image>().sprite = itemboxSelected;
			itemboxes[boxNo].i_box.isSelected = true;
		}
		combineItemNo = -1;

		return ret;
	}

	public bool itemUse(int _itemNo)
	{
		Debug.Log("item use");
		bool ret = false;
		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			// Matches only a box that holds the item and is selected, so callers must select the
			// item first; only the first match is emptied.
			if (itemboxes[i].i_box.itemNo == _itemNo && itemboxes[i].i_box.isSelected)
			{
				this.itemboxes[i].GetComponent<Button>().interactable = false;
				this.itemboxes[i].itemImage.enabled = false;
				this.itemboxes[i].itemImage.sprite = null;
				items[i] = null; //gameObjectを削除でなく画像だけ消す時はこれでメモリから解放できる(ぽい)
				Resources.UnloadUnusedAssets();

				//以下Itemのアイコンを変えないとき
				itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame; //使った枠だけ選択状態を解除
				itemboxInit(i);
				// While the dialog is open, the selection and partner are kept, so itemCombine can
				// still read selectedItemNo after consuming both items to look up the result.
				if (!GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode)
				{
					selectedItemNo = -1;
					combineItemNo = -1;
				}


				// Both keys are reset so the box reloads as empty with the normal image variant.
				PlayerPrefs.SetInt(KEY_ITEM + i, -1);
				PlayerPrefs.Save();
				PlayerPrefs.SetInt(KEY_ITEMIMG + i, 0);
				PlayerPrefs.Save();



				ret = true;
				break;

			}

		}
		return ret;
	}

	int checkVacant()
	{
		int ret = -1;

		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			if (!this.itemboxes[i].i_box.isPossess)
			{
				ret = i;
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// Returns the first selected box other than _currentBoxNo, or -1 when there is none.
	/// </summary>
	int checkSelectedItembox(int _currentBoxNo)
	{
		int ret = -1;

		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			if (i != _currentBoxNo)
			{
				if (this.itemboxes[i].i_box.isSelected)
				{
					ret = i;
					break;
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// これ以降Buttonへの操作:/ダイアログボックスの中身,dialogOpenの部分
	/// ボタンへの操作で一番最初に呼ばれる
	/// 段階的情報取得
	/// </summary>
	public void checkItemboxStatus(int _boxNo)
	{

		// In dialog mode, a tap on a box not holding the selected item toggles it as the combine
		// partner. Example: with selectedItemNo 2 and partner 5, tapping the box with 5 again
		// marks it selected, the loop below deselects it because it holds combineItemNo, and the
		// partner becomes -1. Tapping a box with 7 instead deselects the box with 5 and makes 7
		// the partner.
		if (GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode)
		{
			if (selectedItemNo != this.itemboxes[_boxNo].i_box.itemNo)
			{

				this.itemboxes[_boxNo].GetComponent<Image>().sprite = itemboxSelected;
				this.itemboxes[_boxNo].i_box.isSelected = true;

				if (combineItemNo != -1)
				{
					for (int i = 0; i < this.itemboxes.Length; i++)
					{
						if (this.itemboxes[i].i_box.isSelected)
						{
							if (this.itemboxes[i].i_box.itemNo == combineItemNo)
							{
								this.itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
								this.itemboxes[i].i_box.isSelected = false;
							}

						}

					}
					if (this.itemboxes[_boxNo].i_box.itemNo == combineItemNo)
					{
						combineItemNo = -1;
					}
					else
					{
						combineItemNo = this.itemboxes[_boxNo].i_box.itemNo;
					}
				}
				else if (combineItemNo == -1)
				{
					combineItemNo = this.itemboxes[_boxNo].i_box.itemNo;
				}




			}
		}


		//isDialogMode == false の制限
		if (!GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode)
		{
			//以下ダイアログ画像の切り替え 
			if (selectedItemNo == this.itemboxes[_boxNo].i_box.itemNo)
			{
				//ダイアログ描画するアイテム画像
				if (this.escapeItem.itemInfo[selectedItemNo].exImg != null)
				{
					// Items with an alternate image open the dialog on the variant saved for this
					// box, so a flipped item reopens flipped.
					this.itemDialog.openItemDialog(selectedItemNo, PlayerPrefs.GetInt(KEY_ITEMIMG + _boxNo, 0));
				}
				else
				{
					itemDialog.openItemDialog(selectedItemNo, 0);
				}
			}
			else
			{

				//描きたいアイテムを呼び出すボタン


				for (int i = 0; i < this.itemboxes.Length; i++)
				{
					if (this.itemboxes[i].i_box.isPossess)
					{
						itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame; //所持している画像をnotSeleected
						itemboxes[i].i_box.isSelected = false;
					}
				}

				itemboxes[_boxNo].GetComponent<Image>().sprite = itemboxSelected;  //オンの画像を貼り付け
				itemboxes[_boxNo].i_box.isSelected = true;


				selectedItemNo = this.itemboxes[_boxNo].i_box.itemNo;

			}
		}
	}

	/// <summary>
	/// Is able to combineを記述
	/// 1番目が選択状態、2枚目が現在選択Itemだから、そのときだけ入ると考えていい
	///
	/// </summary>
	public void itemCombine()
	{
		int combineResultNo = -1;
		int targetBoxNo = -1;
		int currentExImg = -1;


		Debug.Log(selectedItemNo);
		// Three exclusive cases: combine when a partner is set, flip the image when no partner is
		// set and dismantleMode is off, or dismantle when dismantleMode is on.
		if (this.escapeItem.itemInfo[selectedItemNo].isAbleToCombine
			&& selectedItemNo != combineItemNo && combineItemNo != -1)
		{
			if (dismantleMode)
			{
				dismantleMode = false;
			}

			// Finds the partner's position in combineData, and the same position picks the product
			// in combineResult, so both arrays must line up. Example: combineData {4, 9} with
			// partner 9 gives position 1 and the product combineResult[1]. If the partner appears
			// twice, the last position wins.
			for (int i = 0; i < this.escapeItem.itemInfo[selectedItemNo].combineData.Length; i++)
			{
				if (this.escapeItem.itemInfo[selectedItemNo].combineData[i] == combineItemNo)
				{
					combineResultNo = i;
				}
			}

			if (combineResultNo != -1)
			{
				// Both boxes must still be selected for itemUse to empty them, and the item picked
				// up afterwards becomes the selected one.
				itemUse(selectedItemNo);
				itemUse(combineItemNo);
				itemGet(this.escapeItem.itemInfo[selectedItemNo].combineResult[combineResultNo]);
				combineItemNo = -1;
			}
		}
		else if (this.escapeItem.itemInfo[selectedItemNo].exImg != null
			&& !dismantleMode && combineItemNo == -1)
		{
			targetBoxNo = checkItemBoxNo(selectedItemNo);

			if (targetBoxNo != -1)
			{
				// The flip state is stored per box, so it survives closing and reopening the
				// dialog.
				currentExImg = PlayerPrefs.GetInt(KEY_ITEMIMG + targetBoxNo, 0);
			}
			else
			{
				Debug.Log("error");
			}

			if (currentExImg == 0)
			{
				PlayerPrefs.SetInt(KEY_ITEMIMG + targetBoxNo, 1);
				PlayerPrefs.Save();
				// Flipping to the alternate image arms dismantling, so the next itemCombine call
				// takes the dismantle branch instead of flipping back.
				if (this.escapeItem.itemInfo[selectedItemNo].isAbleToDismantle)
				{
					dismantleMode = true;
				}
				itemDialog.switchItemImg(this.escapeItem.itemInfo[selectedItemNo].exImg);
			}
			else
			{
				PlayerPrefs.SetInt(KEY_ITEMIMG + targetBoxNo, 0);
				PlayerPrefs.Save();
				if (this.escapeItem.itemInfo[selectedItemNo].isAbleToDismantle)
				{
					dismantleMode = false;
				}
				itemDialog.switchItemImg(this.escapeItem.itemInfo[selectedItemNo].itemImgDlg);
			}
		}
		//exImgがあって分解可能
		else if (dismantleMode && this.escapeItem.itemInfo[selectedItemNo].isAbleToDismantle && combineItemNo == -1)
		{
			targetBoxNo = checkItemBoxNo(selectedItemNo);
			if (targetBoxNo != -1)
			{
				currentExImg = PlayerPrefs.GetInt(KEY_ITEMIMG + targetBoxNo, 0);
			}
			else
			{
				Debug.Log("error2");
			}
			//分解用のButton表示状態であるのでその確認
			if (currentExImg == 1)
			{
				this.dismantleItem();
			}
		}


	}

	void itemboxInit(int _boxNo)
	{
		// Clears only the logical box state; the caller handles the button, image and frame.
		this.itemboxes[_boxNo].i_box.itemNo = -1;
		this.itemboxes[_boxNo].i_box.isPossess = false;
		this.itemboxes[_boxNo].i_box.isSelected = false;
	}

	/// <summary>
	/// アイテムが使用されたかだけを判別、分解したかは記述なし
	/// </summary>
	public void dialogClose()
	{
		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			// Redraws every box from the saved values after the dialog closes.
			this.itemData[i] = PlayerPrefs.GetInt(KEY_ITEM + i, -1); //記録を取りだしboxに代入
			this.itemImgData[i] = PlayerPrefs.GetInt(KEY_ITEMIMG + i, 0);
			if (itemData[i] != -1)
			{
				// Dismantlable items are reset to their normal image, so closing the dialog also
				// cancels any armed dismantle.
				if (this.escapeItem.itemInfo[itemData[i]].isAbleToDismantle)
				{
					PlayerPrefs.SetInt(KEY_ITEMIMG + i, 0);
					this.items[i] = Resources.Load<Sprite>(this.escapeItem.itemInfo[itemData[i]].itemImgBox);
				}
				else if (this.itemImgData[i] == 1 && this.escapeItem.itemInfo[itemData[i]].exImgS != null)
				{
					Debug.Log("b0");
					this.items[i] = Resources.Load<Sprite>(this.escapeItem.itemInfo[itemData[i]].exImgS);

				}
				else
				{
					Debug.Log("b1");
					this.items[i] = Resources.Load<Sprite>(this.escapeItem.itemInfo[itemData[i]].itemImgBox);
				}
				this.itemboxes[i].itemImage.sprite = this.items[i];
			}
		}

		// Closing clears the selection, partner, dismantle mode and the scene's dialog flag, then
		// unframes every owned box.
		selectedItemNo = -1;
		dismantleMode = false;

		if (combineItemNo != -1)
		{
			combineItemNo = -1;

		}

		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode = false;

		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			if (this.itemboxes[i].i_box.isPossess)
			{
				itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
				itemboxes[i].i_box.isSelected = false;
			}
		}

	}

	public void dialogClose2()
	{
		// Same redraw as dialogClose, but it neither resets dismantlable images nor clears the
		// selection state; dismantleItem clears those itself after this runs.
		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			this.itemData[i] = PlayerPrefs.GetInt(KEY_ITEM + i, -1); //記録を取りだしboxに代入
			this.itemImgData[i] = PlayerPrefs.GetInt(KEY_ITEMIMG + i, 0);
			if (itemData[i] != -1)
			{
				if (this.itemImgData[i] == 1 && this.escapeItem.itemInfo[itemData[i]].exImgS != null)
				{
					Debug.Log("d0");
					this.items[i] = Resources.Load<Sprite>(this.escapeItem.itemInfo[itemData[i]].exImgS);

				}
				else
				{
					Debug.Log("d1");
					this.items[i] = Resources.Load<Sprite>(this.escapeItem.itemInfo[itemData[i]].itemImgBox);
				}
				this.itemboxes[i].itemImage.sprite = this.items[i];
			}
		}

		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			if (this.itemboxes[i].i_box.isPossess)
			{
				itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
				itemboxes[i].i_box.isSelected = false;
			}
		}

	}


	public void dismantleItem()
	{
		int VacantBoxNo = -1;
		int DismantleItemNo = -1;
		//空きを探す
		VacantBoxNo = checkVacant();


		//空いてたらDismantte
		if (VacantBoxNo != -1)
		{
			DismantleItemNo = selectedItemNo;
			itemUse(DismantleItemNo);
			// closeItemDialog2 redraws the boxes without clearing dismantleMode, so the parts
			// below open no dialogs.
			itemDialog.closeItemDialog2();

			for (int i = 0; i < this.escapeItem.itemInfo[DismantleItemNo].dismantleResult.Length; i++)
			{
				this.itemGet(this.escapeItem.itemInfo[DismantleItemNo].dismantleResult[i]);
			}
			for (int i = 0; i < this.itemboxes.Length; i++)
			{
				if (this.itemboxes[i].i_box.isPossess)
				{
					itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
					itemboxes[i].i_box.isSelected = false;
				}
			}

			// itemGet leaves the last part selected; this resets the selection and dialog mode for
			// normal play.
			this.selectedItemNo = -1;
			this.combineItemNo = -1;
			dismantleMode = false;
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode = false;
		}
		else
		{
			// With no free box, nothing is removed and dismantling is disarmed.
			dismantleMode = false;
		}
	}

	int checkItemBoxNo(int _itemNo)
	{
		int ret = -1;
		for (int i = 0; i < this.itemboxes.Length; i++)
		{
			// Returns the last box holding _itemNo, or -1 if none does.
			if (this.itemboxes[i].i_box.itemNo == _itemNo)
			{
				ret = i;
			}
		}
		return ret;
	}
}
