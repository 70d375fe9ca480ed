using System;
using UnityEngine;

/// <summary>
/// ポイント獲得ダイアログ管理
/// The free-points dialog. Its video button plays a rewarded video (AdManager) and adds
/// VIDEO_REWARD_POINT points when the video has been watched; offline or with no video it says the
/// connection failed. Closing it runs the end-process callback, once.
/// </summary>
public class PointGetManager : SingletonCustom<PointGetManager>
{
	#region Const Define

	/// <summary>
	/// 動画視聴で獲得するポイント
	/// </summary>
	private const int VIDEO_REWARD_POINT = 100;

	#endregion


	#region Field

	/// <summary>
	/// 開いているか
	/// </summary>
	private bool mOpenFlg;

	/// <summary>
	/// 閉じた時のコールバック
	/// </summary>
	private Action mCallBackEndProcess;

	#endregion


	#region Method

	/// <summary>
	/// ダイアログを開く
	/// </summary>
	public void OpenDialog()
	{
		mOpenFlg = true;
		Debug.Log("[dialog] PointGetDialog");
	}

	/// <summary>
	/// 閉じた時のコールバックの設定
	/// </summary>
	public void SetCallBackEndProcess(Action _callBack)
	{
		mCallBackEndProcess = _callBack;
	}

	/// <summary>
	/// 開いているか
	/// </summary>
	public bool IsOpenDialog()
	{
		return mOpenFlg;
	}

	/// <summary>
	/// 動画ボタン
	/// </summary>
	public void ClickVideoButton()
	{
		if (!mOpenFlg)
		{
			return;
		}
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false);
		if (Application.internetReachability != NetworkReachability.NotReachable && AdManager.Instance.IsCanPlayVideAd())
		{
			AdManager.Instance.PlayVideoAd(true, CallBackCompleteVideoAd);
		}
		else
		{
			SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog("通信に失敗しました", null, string.Empty, -1.0f, true, 1.0f);
		}
	}

	/// <summary>
	/// 動画視聴完了：ポイント獲得
	/// </summary>
	private void CallBackCompleteVideoAd()
	{
		GameSaveData.AddEraserPoint(VIDEO_REWARD_POINT);
		Debug.Log("point:" + VIDEO_REWARD_POINT);
		ClickCloseButton();
		SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(VIDEO_REWARD_POINT + "Pを獲得しました！", null, string.Empty, -1.0f, true, 1.0f);
	}

	/// <summary>
	/// 閉じるボタン
	/// </summary>
	public void ClickCloseButton()
	{
		if (!mOpenFlg)
		{
			return;
		}
		mOpenFlg = false;
		Debug.Log("[dialog] PointGetDialog closed");
		Action callBack = mCallBackEndProcess;
		mCallBackEndProcess = null;
		if (callBack != null)
		{
			callBack();
		}
	}

	#endregion
}
