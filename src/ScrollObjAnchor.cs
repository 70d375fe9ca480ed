/*
 * Manages one page of puck buttons in the puck selection scroll. Custom pages build a display
 * model of each saved custom eraser under its button, and rebuild it when the saved data string
 * has changed. Other pages copy the sorted eraser list, set the scroll end and Coming Soon markers
 * from its length, and recycle a fixed set of buttons. FixedUpdateProcess, called by the owner,
 * moves buttons that drift four spacings off either side by seven spacings to the other side and
 * shifts their index by 14, so a small pool of buttons covers the whole list. SetPageData must run
 * before that recycling or the OnEnable refresh does anything.
 */
using UnityEngine;

public class ScrollObjAnchor : MonoBehaviour
{
	//ボタンの間隔
	readonly float BUTTON_SPACE = 220f;

	public enum PageType
	{
		NORMAL,
		SPECIAL,
		DELUXE,
		CUSTOM,

	};

	[SerializeField][Header("ページタイプ")]
	private PageType pageType = PageType.NORMAL;

	/// <summary>
	/// Kept sorted copy of the eraser numbers; a button's button number indexes into it.
	/// </summary>
	int[] eraserNoList;

	public PuckFrameButton[] mPuckButton;

	ScrollManager scrollManager;

	//コミングスーンページが存在する場合
	[SerializeField][Header("カミングスーンボタン")]
	private GameObject[] commingSoon = null;

	//カスタムが空っぽの時にくるエラーメッセージ
	public GameObject customUncreatedText;

	//カスタムデータリスト
	string[] customEraserData;
	/// <summary>
	/// Indexed by eraser number minus ERASER_FIRST_NO, the same index as mPuckButton.
	/// </summary>
	GameObject[] customEraserObj;

	bool isInit = false;
	// Use this for initialization
	void Awake()
	{
		if (pageType == PageType.CUSTOM)
		{
			// Both arrays match the button count; index i stands for custom eraser number i +
			// ERASER_FIRST_NO.
			customEraserData = new string[mPuckButton.Length];
			customEraserObj = new GameObject[mPuckButton.Length];
			for (int i = 0; i < mPuckButton.Length; ++i)
			{
				//イレイサーモデルを生成
				CreateCustomEraser(i + CustomDataManager.ERASER_FIRST_NO);

				//カスタムイレイサーのデータ保存
				customEraserData[i] = CustomDataManager.GetCustomEraserData(i + CustomDataManager.ERASER_FIRST_NO);
			}
		}

	}

	void OnEnable()
	{
		if (pageType == PageType.CUSTOM)
		{
			//カスタム編集しっぱなしで戻ってきた場合にカスタムデータの変更をチェック
			for (int i = 0; i < mPuckButton.Length; ++i)
			{
				//カスタムデータの変更Check
				if (IsChangeCustomData(i))
				{
					//イレイサーモデルを削除
					Destroy(customEraserObj[i]);

					//イレイサーモデルを生成
					CreateCustomEraser(i + CustomDataManager.ERASER_FIRST_NO);
				}
			}

			//カスタムが作成済みならエラーメッセージを消す
			if (CustomDataManager.GetCustomEraserData(CustomDataManager.ERASER_FIRST_NO) != string.Empty)
			{
				// The message is hidden once the first custom slot holds non-empty data; this code
				// only hides it.
				customUncreatedText.SetActive(false);
			}
		}
		else
		{
			//表示中のイレイサーをアップデート
			if( isInit )
			{
				for (int i = 0; i < mPuckButton.Length; ++i)
				{
					//マーク類削除
					for (int j = 0; j < 4; ++j)
					{
						// All four player marks are cleared before refreshing, so marks from an
						// earlier visit are not shown.
						mPuckButton[i].RemovePlayerMarkData(j);
					}
					if (mPuckButton[i].gameObject.activeSelf)
					{
						// Hidden buttons are skipped, since their button number lies outside
						// eraserNoList.
						mPuckButton[i].UpdateButtonData(eraserNoList[mPuckButton[i].GetButtonNo()]);
					}
				}
			}
		}
		

	}

	//ボタンデータの初期化
	//_scene	イレイサ選択シーン
	//_noList	ページにセットするイレイサーNoのリスト
	//_btnCallBack　ボタンコールバック
	public void SetPageData(Scene_PuckSelect _scene, ScrollManager _scrollManager, int[] _noList, System.Action<PuckFrameButton> _btnCallBack)
	{
		scrollManager = _scrollManager;

		//カスタムページ
		if (pageType == PageType.CUSTOM)
		{
			//ボタンイレイサナンバー取得
			for (int i = 0; i < mPuckButton.Length; ++i)
			{
				mPuckButton[i].SetButtonInit(i, _scene, i + CustomDataManager.ERASER_FIRST_NO, pageType, _btnCallBack);
			}
		}
		else
		{
			//イレイサーSortを保存（毎回Sortするのは重いため）
			eraserNoList = new int[_noList.Length];
			// A copy is kept, so later changes to the caller's array do not alter this page.
			_noList.CopyTo(eraserNoList, 0);

			//終端アンカーを設定
			scrollManager.SetEndAnchorPos(-BUTTON_SPACE * (((eraserNoList.Length + 2) / 2) - 3), 0, 0);

			//コミングスーンの設置
			if (eraserNoList.Length % 2 == 0)
			{
				// Both markers go one spacing past the end, e.g. end anchor -440 puts them at
				// local x 660. With an odd count only the second marker is placed.
				commingSoon[0].SetActive(true);
				commingSoon[1].SetActive(true);
				commingSoon[0].transform.SetLocalPositionX(-scrollManager.GetEndAnchorLocalPos().x + BUTTON_SPACE);
				commingSoon[1].transform.SetLocalPositionX(-scrollManager.GetEndAnchorLocalPos().x + BUTTON_SPACE);
			}
			else
			{
				commingSoon[1].SetActive(true);
				commingSoon[1].transform.SetLocalPositionX(-scrollManager.GetEndAnchorLocalPos().x + BUTTON_SPACE);
			}


			//ボタンイレイサナンバー取得
			for (int i = 0; i < mPuckButton.Length; ++i)
			{
				// Button i starts on eraser i, so eraserNoList must hold at least as many entries
				// as there are buttons.
				mPuckButton[i].SetButtonInit(i, _scene, eraserNoList[i], pageType, _btnCallBack);
			}
		}

		isInit = true;
	}

	public void FixedUpdateProcess()
	{
		if (!isInit)
		{
			return;
		}

		//カスタムページ以外
		if (pageType != PageType.CUSTOM)
		{
			//スクロール中のみ動作
			if (scrollManager.GetScrollFlg() || scrollManager.IsTouchScrollBarKnob())
			{
				//ボタンイレイサナンバー取得
				for (int i = 0; i < mPuckButton.Length; ++i)
				{
					//ポジションを見て、左端より左に行っていたら、右端に移動させる
					if (mPuckButton[i].transform.position.x <= scrollManager.transform.position.x - BUTTON_SPACE * 4)
					{
						// Example: button 3 drifting past 880 left of the scroll centre jumps 1540
						// right and becomes button 17; if 17 is not below the list length it is
						// hidden.
						mPuckButton[i].transform.AddLocalPositionX(BUTTON_SPACE * 7);
						mPuckButton[i].SetButtonNo(mPuckButton[i].GetButtonNo() + 14);

						//イレイササムネイル変更
						if (mPuckButton[i].GetButtonNo() < eraserNoList.Length)
						{
							mPuckButton[i].UpdateButtonData(eraserNoList[mPuckButton[i].GetButtonNo()]);
							mPuckButton[i].gameObject.SetActive(true);
						}
						else
						{
							mPuckButton[i].gameObject.SetActive(false);
						}

					}
					else if ( mPuckButton[i].transform.position.x >= scrollManager.transform.position.x + BUTTON_SPACE * 4)
					{
						mPuckButton[i].transform.AddLocalPositionX(-BUTTON_SPACE * 7);
						mPuckButton[i].SetButtonNo(mPuckButton[i].GetButtonNo() - 14);

						//イレイササムネイル変更
						if (mPuckButton[i].GetButtonNo() >= 0)
						{
							// A button shifted below index 0 has no eraser to show and is hidden.
							mPuckButton[i].UpdateButtonData(eraserNoList[mPuckButton[i].GetButtonNo()]);
							mPuckButton[i].gameObject.SetActive(true);
						}
						else
						{
							mPuckButton[i].gameObject.SetActive(false);
						}

					}
				}
			}
		}
	}

	//カスタムEraserデータ生成
	void CreateCustomEraser(int _eraserNo)
	{
		//イレイサーモデルを生成
		GameObject obj = SingletonCustom<GlobalEraserManager>.Instance.CreateCustomEraser(CustomDataManager.ConvertCustomEraserData(CustomDataManager.GetCustomEraserData(_eraserNo)),
																mPuckButton[_eraserNo - CustomDataManager.ERASER_FIRST_NO].transform.position,
															Quaternion.identity, true, false).gameObject;

		//収納したボタンの子オブジェクトにする
		obj.transform.parent = mPuckButton[_eraserNo - CustomDataManager.ERASER_FIRST_NO].transform;

		//傾きを調整
		obj.transform.localEulerAngles = new Vector3(40f, 240f, 20f);
		// The model shrinks as eraserSize grows, e.g. eraserSize equal to TOTAL_GRID_SIZE gives a
		// factor of 55.
		float sizeRatio = 55f * (CustomGridManager.TOTAL_GRID_SIZE - CustomDataManager.ConvertCustomEraserData(CustomDataManager.GetCustomEraserData(_eraserNo)).eraserSize + 1);
		obj.transform.localScale *= sizeRatio;
		obj.transform.SetLocalPositionZ(200);
		obj.transform.SetLocalPositionY(-10);

		//オブジェクトを削除
		Destroy(obj.rigidbody);
		// Together with the rigidbody removal above, dropping the Effect child and
		// MainObjectEraser component leaves only the visible model under the button.
		Destroy(obj.transform.FindChild("Effect").gameObject);
		Destroy(obj.GetComponent<MainObjectEraser>());

		customEraserObj[_eraserNo - CustomDataManager.ERASER_FIRST_NO] = obj;
	}

	//カスタムデータ変更チェック
	bool IsChangeCustomData(int _buttonNo)
	{
		// A null snapshot means no data was recorded for this slot, so no rebuild happens.
		return (customEraserData[_buttonNo] != null && customEraserData[_buttonNo] != CustomDataManager.GetCustomEraserData(_buttonNo + CustomDataManager.ERASER_FIRST_NO));
	}

}
