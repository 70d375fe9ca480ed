/*
 * Drives one puck slot in the puck selection scroll. Awake tells the tk2d button on the same
 * object to send "ClickPuckFrame" here, and that handler forwards the press to a callback and
 * plays a sound. SetButtonInit stores the slot index, page type and callback, then
 * UpdateButtonData shows the lock, price, colour-variant mark and player marks for the given
 * eraser number. Player marks are recorded per player by PlayerSelect and shown only while the
 * recorded eraser number matches the one this slot now shows.
 */
using UnityEngine;

public class PuckFrameButton : MonoBehaviour {
	tk2dButtonController mButton;

	//変数宣言
	int mEraserNo;

	[SerializeField][Header("ボタン番号")]
	private int mButtonNo = 0;

	public struct PlayerMark
	{
		public int eraserNo;
		public GameObject mark;
	}

	/// <summary>
	/// Four entries, indexed by player number; an entry whose mark is null is skipped when marks
	/// are refreshed.
	/// </summary>
	private PlayerMark[] playerMarkData = new PlayerMark[4];

	// ボタンの背景コールバック
	System.Action<PuckFrameButton> btnCallBack;

	[SerializeField][Header("サムネ")]
	private SelectObjectEraser thumbnail = null;

	[SerializeField][Header("色違いマーク")]
	private tk2dSpriteController differentColorMark = null;

	[SerializeField][Header("鍵オブジェクト")]
	private GameObject[] lockObj = null;

	[SerializeField][Header("鍵画像")]
	private tk2dSpriteController loclTex = null;

	[SerializeField][Header("鍵画像")]
	private TextMesh price = null;

	ScrollObjAnchor.PageType pageType;

	void Awake()
	{
		mButton = GetComponent<tk2dButtonController>();
		mButton.SetTartget(this.gameObject);
		// The message name must match the ClickPuckFrame method name below, or presses reach
		// nothing.
		mButton.SetMessageName("ClickPuckFrame");
	}

	//ボタン初期化
	public void SetButtonInit(int _no,Scene_PuckSelect _scene, int _eraserNo, ScrollObjAnchor.PageType _pageType, System.Action<PuckFrameButton> _btnCallBack)
	{
		mButtonNo = _no;

		pageType = _pageType;

		if (thumbnail != null)
		{
			thumbnail.mSceneEraserSelect = _scene;
		}

		//ボタンデータの更新
		UpdateButtonData(_eraserNo);

		//コールバックの登録
		SetButtonCallBack(_btnCallBack);
	}

	/// <summary>
	/// The eraser number is stored first, so the mark loop at the end compares against the new
	/// number. On custom pages only lockObj[0] is used, shown while the eraser is locked unless it
	/// is the first custom number.
	/// </summary>
	public void UpdateButtonData(int _eraserNo)
	{
		//イレイサーナンバー変更
		SetEraserNo(_eraserNo);

		//サムネイル変更
		if (thumbnail != null)
		{
			thumbnail.SetEraserNo(_eraserNo);
			thumbnail.ChangeColorThumbnail();
		}

		//解放されているか
		if (pageType == ScrollObjAnchor.PageType.CUSTOM)
		{
			//未生成の場合は表示だけ
			lockObj[0].SetActive(!GameSaveData.IsEraserUnlock(_eraserNo,GameSaveData.ERASER_COLOR_TYPE.NORMAL) && _eraserNo != CustomDataManager.ERASER_FIRST_NO);
		}
		else
		{
			//課金型
			if (PuckStatusManager.GetPuckStatus(_eraserNo).mPrice > 0)
			{
				// Priced erasers use the second lock object, so a priced eraser needs lockObj to
				// hold at least two entries.
				lockObj[0].SetActive(false);
				lockObj[1].SetActive(!GameSaveData.IsEraserUnlock(_eraserNo, GameSaveData.ERASER_COLOR_TYPE.NORMAL));
			}
			else
			{
				//解放条件付きのイレイサーは鍵の色を変える
				if (Scene_PuckSelect.ERASER_UNLOCK_NEED_NUM.ContainsKey(_eraserNo) || Scene_PuckSelect.CheckChallengeRewardEraser(_eraserNo))
				{
					// Erasers with an unlock condition (a required count or a challenge reward)
					// get the tint R 255, G 237, B 0 instead of plain 255/255/255.
					loclTex.ColorR = 255f;
					loclTex.ColorG = 237f;
					loclTex.ColorB = 0f;
				}
				else
				{
					loclTex.ColorR = 255f;
					loclTex.ColorG = 255f;
					loclTex.ColorB = 255f;
				}

				lockObj[0].SetActive(!GameSaveData.IsEraserUnlock(_eraserNo, GameSaveData.ERASER_COLOR_TYPE.NORMAL));
				// The length check lets pages that have only one lock object use this path.
				if( lockObj.Length > 1 )
				{
					lockObj[1].SetActive(false);
				}
			}
			

			//色違い表示
			differentColorMark.gameObject.SetActive(GameSaveData.IsEraserUnlock(_eraserNo, GameSaveData.ERASER_COLOR_TYPE.COLOR1));

			//値段表示
			if( price != null )
			{
				// The price is shown as the number followed by "P", e.g. 300 gives "300P".
				price.text = PuckStatusManager.GetPuckStatus(_eraserNo).mPrice + "P";
			}

			//マーク表示切り替え
			for (int i = 0; i < playerMarkData.Length; ++i)
			{
				if (playerMarkData[i].mark != null)
				{
					// Example: player 2 picked eraser 7 here, and the slot is later recycled to
					// show eraser 21; that player's mark is then hidden until the slot shows 7
					// again.
					playerMarkData[i].mark.SetActive(playerMarkData[i].eraserNo == mEraserNo);
				}
			}
		}


	}

	public void PlayerSelect(int _player, GameObject _mark)
	{
		playerMarkData[_player].eraserNo = mEraserNo;
		playerMarkData[_player].mark = _mark;
	}

	public void RemovePlayerMarkData(int _player)
	{
		// A null mark makes the refresh loop skip this player.
		playerMarkData[_player].eraserNo = 0;
		playerMarkData[_player].mark = null;
	}

	public void SetButtonCallBack(System.Action<PuckFrameButton> _btnCallBack)
	{
		btnCallBack = _btnCallBack;
	}

	//解放処理
	public void Unlock()
	{
		lockObj[0].SetActive(false);
		if (lockObj.Length > 1)
		{
			lockObj[1].SetActive(false);
		}
	}


	//イレイサーナンバーセット
	public void SetEraserNo(int _no)
	{
		mEraserNo = _no;
	}

	//イレイサーナンバー取得
	public int GetEraserNo()
	{
		return mEraserNo;
	}

	//ボタンナンバーセット
	public void SetButtonNo(int _no)
	{
		mButtonNo = _no;
	}

	//ボタンナンバー取得
	public int GetButtonNo()
	{
		return mButtonNo;
	}

	//ボタンを押したときに登録コールバックに飛ぶ
	public void ClickPuckFrame()
	{
		//コールバックを呼ぶ
		if (btnCallBack != null)
		{
			// The callback receives the button itself, so the handler can read its eraser and
			// button numbers.
			btnCallBack(this);
		}

		//SEをならす
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}
}
