/*
 * Fades a row of status bars in one after another. SetStatusBar shows the first _num bars at zero
 * alpha and starts StateBarAnimation, which raises one bar's alpha over ANIMATION_TIME and then
 * moves on to the next.
 */
using UnityEngine;

public class StatusBarManager : StateBaseClass {

	public tk2dSpriteController[] mStatusBar;

	public float ANIMATION_TIME;

	//アニメーション番号
	int mAnimationNo;

	public override void Init()
	{
		
	}

	//ステータスバーをセットして、アニメーション開始
	public void SetStatusBar(int _num)
	{
		//ステータスバー非表示
		for( int i = 0; i < mStatusBar.Length; ++i )
		{
			if( i < _num )
			{
				mStatusBar[i].gameObject.SetActive(true);
			}
			else
			{
				mStatusBar[i].gameObject.SetActive(false);
			}
			mStatusBar[i].ColorA = 0;
		}

		mAnimationNo = 0;

		SetState(new StateMethod(StateBarAnimation), true);
	}

	public void StateBarAnimation()
	{
		// Example: ANIMATION_TIME 0.5 and mStateTime 0.25 give alpha 0.5.
		mStatusBar[mAnimationNo].ColorA = mStateTime / ANIMATION_TIME;

		//表示完了
		if (mStateTime >= ANIMATION_TIME)
		{
			mStatusBar[mAnimationNo].ColorA = 1.0f;
			++mAnimationNo;
			//アニメーション終了
			if (mAnimationNo >= mStatusBar.Length)
			{
				SetState(null, true);
			}
			// Resetting the time restarts the fade for the next bar. The sequence walks every
			// entry of mStatusBar, hidden ones included, before the state is cleared.
			mStateTime = 0;
		}
	}
}
