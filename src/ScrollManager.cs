using UnityEngine;

/// <summary>
/// スクロール管理
/// A touch drags the scroll object sideways, between local X 0 and the end anchor; dragging the
/// scroll bar's knob moves it toward the end, scaled from the bar's length to the whole. On release
/// the object slides to the nearest auto-scroll anchor, or to the next one in the drag's direction
/// when the drag reached SWIPE_LENGTH without leaving the anchor; ForcingMove slides to a given one.
/// The anchors run leftward, as the pages are laid. GetScrollLength is how far the touch has
/// dragged, kept until the end of the frame it lifts, so that a button can tell a swipe from a tap.
/// While disabled, touches do not scroll.
/// </summary>
public class ScrollManager : MonoBehaviour
{
	#region Const Define

	/// <summary>
	/// アンカーへ寄る速さ（1秒あたりに残りの距離を詰める割合）
	/// </summary>
	private const float AUTO_SCROLL_SPEED = 10.0f;

	/// <summary>
	/// アンカーに着いたとみなす距離
	/// </summary>
	private const float STOP_LENGTH = 1.0f;

	/// <summary>
	/// 隣のアンカーへ送るドラッグ量
	/// </summary>
	private const float SWIPE_LENGTH = 50.0f;

	#endregion


	#region Field

	[SerializeField]
	[Header("スクロールオブジェクト")]
	private Transform scrollObj;

	[SerializeField]
	[Header("スクロールバーのつまみ")]
	private GameObject scrollBarKnob;

	[SerializeField]
	[Header("スクロールバーの長さ")]
	private float scrollBarLength;

	/// <summary>
	/// 終端アンカーの座標とオートスクロールのアンカー
	/// </summary>
	private Vector3 mEndAnchorPos;
	private Vector3[] mAutoScrollAnchor = new Vector3[0];

	/// <summary>
	/// 移動先のアンカー（-1は移動なし）
	/// </summary>
	private int mTargetAnchorNo = -1;

	/// <summary>
	/// タッチ開始時のアンカーと座標
	/// </summary>
	private int mTouchStartAnchorNo;
	private float mTouchStartPosX;

	/// <summary>
	/// 無効フラグ、ドラッグ中フラグ、つまみをドラッグ中フラグ
	/// </summary>
	private bool mDisableFlg;
	private bool mTouchFlg;
	private bool mKnobTouchFlg;

	/// <summary>
	/// ドラッグした長さ
	/// </summary>
	private float mScrollLength;

	#endregion


	#region Method

	void Update()
	{
		TouchManager touch = SingletonCustom<TouchManager>.Instance;
		if (!mDisableFlg && touch.CheckTouchDown(0))
		{
			mTouchFlg = true;
			mKnobTouchFlg = touch.CheckHitObject(scrollBarKnob);
			mTargetAnchorNo = -1;
			mTouchStartAnchorNo = GetNowAnchorNo();
			mTouchStartPosX = scrollObj.localPosition.x;
		}

		if (mTouchFlg)
		{
			if (touch.TouchFlg(0) && !mDisableFlg)
			{
				float move = touch.GetMouseDeltaPos().x;
				mScrollLength += Mathf.Abs(move);
				SetScrollPosX(scrollObj.localPosition.x + (mKnobTouchFlg ? move * mEndAnchorPos.x / scrollBarLength : move));
			}
			else
			{
				mTouchFlg = false;
				mKnobTouchFlg = false;
				int anchorNo = GetNowAnchorNo();
				float move = scrollObj.localPosition.x - mTouchStartPosX;
				if (anchorNo == mTouchStartAnchorNo && Mathf.Abs(move) >= SWIPE_LENGTH)
				{
					anchorNo += move < 0.0f ? 1 : -1;
				}
				ForcingMove(anchorNo);
			}
		}

		if (mTargetAnchorNo >= 0)
		{
			float targetX = mAutoScrollAnchor[mTargetAnchorNo].x;
			float x = scrollObj.localPosition.x;
			x += (targetX - x) * Mathf.Min(1.0f, AUTO_SCROLL_SPEED * Time.deltaTime);
			if (Mathf.Abs(targetX - x) < STOP_LENGTH)
			{
				x = targetX;
				mTargetAnchorNo = -1;
			}
			SetScrollPosX(x);
		}

		if (scrollBarKnob != null && mEndAnchorPos.x != 0.0f)
		{
			scrollBarKnob.transform.SetLocalPositionX(scrollBarLength * scrollObj.localPosition.x / mEndAnchorPos.x);
		}
	}

	void LateUpdate()
	{
		// 指を離したフレームの終わりまでドラッグ量を残す
		if (!mTouchFlg)
		{
			mScrollLength = 0.0f;
		}
	}

	/// <summary>
	/// 0から終端アンカーまでの範囲で座標を設定
	/// </summary>
	private void SetScrollPosX(float _x)
	{
		scrollObj.SetLocalPositionX(Mathf.Clamp(_x, Mathf.Min(0.0f, mEndAnchorPos.x), Mathf.Max(0.0f, mEndAnchorPos.x)));
	}

	/// <summary>
	/// 一番近いアンカーの番号（アンカーがなければ0）
	/// </summary>
	public int GetNowAnchorNo()
	{
		int no = 0;
		for (int i = 1; i < mAutoScrollAnchor.Length; i++)
		{
			if (Mathf.Abs(mAutoScrollAnchor[i].x - scrollObj.localPosition.x) < Mathf.Abs(mAutoScrollAnchor[no].x - scrollObj.localPosition.x))
			{
				no = i;
			}
		}
		return no;
	}

	/// <summary>
	/// アンカーへ移動（範囲外の番号は端のアンカーへ）
	/// </summary>
	public void ForcingMove(int _anchorNo)
	{
		if (mAutoScrollAnchor.Length > 0)
		{
			mTargetAnchorNo = Mathf.Clamp(_anchorNo, 0, mAutoScrollAnchor.Length - 1);
		}
	}

	/// <summary>
	/// アンカーへ即座に移動
	/// </summary>
	public void MovePos(int _anchorNo)
	{
		ForcingMove(_anchorNo);
		if (mTargetAnchorNo >= 0)
		{
			SetScrollPosX(mAutoScrollAnchor[mTargetAnchorNo].x);
			mTargetAnchorNo = -1;
		}
	}

	/// <summary>
	/// ドラッグした長さ
	/// </summary>
	public float GetScrollLength()
	{
		return mScrollLength;
	}

	/// <summary>
	/// スクロール中か（ドラッグ中かアンカーへ移動中）
	/// </summary>
	public bool GetScrollFlg()
	{
		return mTouchFlg || mTargetAnchorNo >= 0;
	}

	/// <summary>
	/// スクロールバーのつまみをドラッグ中か
	/// </summary>
	public bool IsTouchScrollBarKnob()
	{
		return mKnobTouchFlg;
	}

	public Transform GetScrollObj()
	{
		return scrollObj;
	}

	public Vector3 GetEndAnchorLocalPos()
	{
		return mEndAnchorPos;
	}

	public void SetEndAnchorPos(float _x, float _y, float _z)
	{
		mEndAnchorPos = new Vector3(_x, _y, _z);
	}

	public void SetAutoScrollAnchor(Vector3[] _anchorPos)
	{
		mAutoScrollAnchor = _anchorPos;
	}

	/// <summary>
	/// タッチでのスクロールを無効にする
	/// </summary>
	public void SetDisableFlg(bool _flg)
	{
		mDisableFlg = _flg;
	}

	#endregion
}
