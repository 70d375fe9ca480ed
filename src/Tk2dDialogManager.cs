using System.Collections;
using UnityEngine;

/// <summary>
/// ダイアログ管理
/// Opens a message dialog with buttons. Choosing button i (ClickButton) closes the dialog and calls
/// the named method on that button's target; a tap on the back (ClickBack) closes a dialog that
/// allows it, and a dialog with a close time closes by itself after that many seconds.
/// </summary>
public class Tk2dDialogManager : SingletonCustom<Tk2dDialogManager>
{
	#region Field

	/// <summary>
	/// ボタンの呼び出し先とメソッド名
	/// </summary>
	private GameObject[] mTargets = new GameObject[0];
	private string[] mMethods = new string[0];

	/// <summary>
	/// 背景タップで閉じるか
	/// </summary>
	private bool mIsBackClose;

	/// <summary>
	/// 開いているか
	/// </summary>
	private bool mOpenFlg;

	/// <summary>
	/// 表示中のダイアログの番号（自動で閉じる時の確認用）
	/// </summary>
	private int mDialogNo;

	/// <summary>
	/// ダイアログの表示位置Y
	/// </summary>
	private float mLocalPosY;

	#endregion


	#region Method

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// ボタン1つのダイアログを開く（閉じる時間が負なら自動では閉じない）
	/// </summary>
	public void OpenDialog(string _text, GameObject _target, string _method, float _closeTime, bool _isBackClose, float _scale = 1.0f)
	{
		Open(_text, new GameObject[] { _target }, new string[] { _method }, new string[] { "OK" }, _closeTime, _isBackClose);
	}

	/// <summary>
	/// 複数ボタンのダイアログを開く
	/// </summary>
	public void OpenDialog(string _text, GameObject[] _targets, string[] _methods, string[] _buttonTexts, float _closeTime, bool _isBackClose, float _buttonWaitTime)
	{
		Open(_text, _targets, _methods, _buttonTexts, _closeTime, _isBackClose);
	}

	/// <summary>
	/// 遅らせてダイアログを開く
	/// </summary>
	public void OpenDialogDelay(string _text, GameObject _target, string _method, float _closeTime, float _delay)
	{
		StartCoroutine(OpenDelay(_text, _target, _method, _closeTime, _delay));
	}

	private IEnumerator OpenDelay(string _text, GameObject _target, string _method, float _closeTime, float _delay)
	{
		yield return new WaitForSeconds(_delay);
		OpenDialog(_text, _target, _method, _closeTime, false);
	}

	private void Open(string _text, GameObject[] _targets, string[] _methods, string[] _buttonTexts, float _closeTime, bool _isBackClose)
	{
		mTargets = _targets;
		mMethods = _methods;
		mIsBackClose = _isBackClose;
		mOpenFlg = true;
		mLocalPosY = 0.0f;
		mDialogNo++;
		Debug.Log("[dialog] " + _text.Replace(System.Environment.NewLine, " ") + " [" + string.Join(" / ", _buttonTexts) + "]");
		if (_closeTime >= 0.0f)
		{
			StartCoroutine(AutoClose(mDialogNo, _closeTime));
		}
	}

	private IEnumerator AutoClose(int _dialogNo, float _closeTime)
	{
		yield return new WaitForSeconds(_closeTime);
		if (mOpenFlg && mDialogNo == _dialogNo)
		{
			Close();
		}
	}

	/// <summary>
	/// ボタン選択（ダイアログを閉じてから呼び出す）
	/// </summary>
	public void ClickButton(int _no)
	{
		if (!mOpenFlg || _no < 0 || _no >= mMethods.Length)
		{
			return;
		}
		GameObject target = _no < mTargets.Length ? mTargets[_no] : null;
		string method = mMethods[_no];
		Close();
		if (target != null && !string.IsNullOrEmpty(method))
		{
			target.SendMessage(method);
		}
	}

	/// <summary>
	/// 背景タップ
	/// </summary>
	public void ClickBack()
	{
		if (mOpenFlg && mIsBackClose)
		{
			Close();
		}
	}

	private void Close()
	{
		mOpenFlg = false;
		Debug.Log("[dialog] closed");
	}

	/// <summary>
	/// ダイアログが開いているか
	/// </summary>
	public bool IsOpenDialog()
	{
		return mOpenFlg;
	}

	/// <summary>
	/// ダイアログの表示位置Yの設定
	/// </summary>
	public void SetLocalPosY(float _posY)
	{
		mLocalPosY = _posY;
	}

	#endregion
}
