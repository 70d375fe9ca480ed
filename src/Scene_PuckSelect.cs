using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 消しゴム選択画面のルート
/// Hands each page of the list every eraser's number (the custom page shows its saved slots) and
/// keeps the frames wrapping while the list scrolls. A tap on a frame, not at the end of a swipe,
/// chooses an open eraser and shows it in the preview, or buys a priced one when the points are
/// enough.
/// </summary>
public class Scene_PuckSelect : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 解放に条件がある消しゴム（消しゴム番号, 必要数）。条件の表はスクリプトに無い
	/// </summary>
	public static Dictionary<int, int> ERASER_UNLOCK_NEED_NUM = new Dictionary<int, int>();

	/// <summary>
	/// チャレンジのエリア報酬の消しゴム（エリア順、Challenge_Data.REWARD_ERASER_NAMEの行）。番号はスクリプトに無い
	/// </summary>
	private static readonly int[] CHALLENGE_REWARD_ERASER_NO = new int[0];

	[SerializeField]
	private ScrollManager mScrollManager;

	[SerializeField]
	[Header("消しゴムのページ")]
	private ScrollObjAnchor[] mPageList;

	[SerializeField]
	private SelectPuckManager mSelectPuckManager;

	[SerializeField]
	[Header("プレビューの消しゴム")]
	private GameObject mSelectEraserObject;

	#endregion


	#region Method

	void Start()
	{
		int[] noList = new int[SingletonCustom<GlobalEraserManager>.Instance.GetEraserMaxNum()];
		for (int i = 0; i < noList.Length; i++)
		{
			noList[i] = i;
		}
		foreach (ScrollObjAnchor page in mPageList)
		{
			page.SetPageData(this, mScrollManager, noList, PuckFrameCallBack);
		}
	}

	void FixedUpdate()
	{
		foreach (ScrollObjAnchor page in mPageList)
		{
			page.FixedUpdateProcess();
		}
	}

	public GameObject GetSelectEraserObject()
	{
		return mSelectEraserObject;
	}

	/// <summary>
	/// チャレンジのエリア報酬の消しゴムか
	/// </summary>
	public static bool CheckChallengeRewardEraser(int _eraserNo)
	{
		return System.Array.IndexOf(CHALLENGE_REWARD_ERASER_NO, _eraserNo) >= 0;
	}

	/// <summary>
	/// 枠を押した時（解放済みなら選択、値段付きならポイントで購入）
	/// </summary>
	private void PuckFrameCallBack(PuckFrameButton _frame)
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg() || mScrollManager.GetScrollLength() >= 50.0f)
		{
			return;
		}
		int no = _frame.GetEraserNo();
		int price = PuckStatusManager.GetPuckStatus(no).mPrice;
		if (GameSaveData.IsEraserUnlock(no, GameSaveData.ERASER_COLOR_TYPE.NORMAL) || no == CustomDataManager.ERASER_FIRST_NO)
		{
			PuckStatusManager.SetUsePuckNo(no);
			mSelectPuckManager.SetEraserScale(mSelectEraserObject.transform, no);
		}
		else if (price > 0 && GameSaveData.GetEraserPoint() >= price)
		{
			GameSaveData.ReduceEraserPoint(price);
			GameSaveData.OpenEraser(no, GameSaveData.ERASER_COLOR_TYPE.NORMAL);
			_frame.Unlock();
		}
	}

	#endregion
}
