using UnityEngine;

/// <summary>
/// tk2dボタンの操作クラス
/// Wraps the tk2dButton on the same object: its sprite, its target and its message, which a tap
/// sends to the target.
/// </summary>
public class tk2dButtonController : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 操作するボタン
	/// </summary>
	private tk2dButton mButton;

	#endregion


	#region Property

	private tk2dButton Button
	{
		get
		{
			if (mButton == null)
			{
				mButton = GetComponent<tk2dButton>() ?? gameObject.AddComponent<tk2dButton>();
			}
			return mButton;
		}
	}

	/// <summary>
	/// ボタンのテクスチャ名
	/// </summary>
	public string TextureName
	{
		set
		{
			tk2dSprite sprite = GetComponent<tk2dSprite>() ?? gameObject.AddComponent<tk2dSprite>();
			sprite.SetSprite(value);
		}
	}

	#endregion


	#region Method

	/// <summary>
	/// 押された時に呼ぶメソッド名の設定
	/// </summary>
	public void SetMessageName(string _messageName)
	{
		Button.messageName = _messageName;
	}

	/// <summary>
	/// 押された時にメソッドを呼ぶ対象の設定
	/// </summary>
	public void SetTartget(GameObject _target)
	{
		Button.targetObject = _target;
	}

	/// <summary>
	/// タップ（ボタンのメッセージを対象に送る）
	/// </summary>
	public void OnClick()
	{
		Button.OnClick();
	}

	#endregion
}
