/*
 * Scales an explanation panel in and out on its X and Y axes, and can also snap it hidden at once.
 * Each scaling state builds the scale in the shared static scratch vector CalcManager.mCalcVector3
 * from mStateTime / EXPAND_TIME and then copies it to the transform. IsExpand reports whether that
 * time is still below EXPAND_TIME. The two string tables hold one text per ability, in the same
 * order.
 */
using UnityEngine;

public class AbilityExplanationManager : StateBaseClass
{
	public TextMesh mExplanationText;
	public float EXPAND_TIME;

	/// <summary>
	/// The Japanese and English tables are index-aligned (six entries each), so one ability number
	/// picks the same text in either language; Environment.NewLine splits a long text over two
	/// lines of the TextMesh.
	/// </summary>
	readonly string[] EXPLANATION_TEXT_JPN = new string[]{"特殊能力無し"
															,"パックが回転しながら" + System.Environment.NewLine + "ショットされる"
															,"パックの大きさが小さい"
															,"ワープの影響を受けない"
															,"壊れるオブジェクトを" + System.Environment.NewLine + "１回で壊すことができる"
															,"パックがゴールに入ると" + System.Environment.NewLine + "残機が回復する"
															};

	readonly string[] EXPLANATION_TEXT_ENG = new string[]{"No special abilities."
															,"To fire the puck" + System.Environment.NewLine + "while rotating."
															,"The size of the puck " + System.Environment.NewLine + "is small."
															,"Is not affected by the " + System.Environment.NewLine + "wormhole."
															,"It can be broken to " + System.Environment.NewLine + "obstacles in one go."
															,"When puck enters the " + System.Environment.NewLine + "goal, life is restored."
															};

	public void DirectHideExplanation()
	{
		// The scale is zeroed before entering the empty state, so no scaling state runs afterwards
		// to overwrite it.
		this.gameObject.transform.localScale = CalcManager.mVector3Zero;
		SetState(new StateMethod(StateDirectHideExplanation), true);
	}

	private void StateShowExplanation()
	{
		// Scale grows linearly with time, e.g. EXPAND_TIME 0.5 and mStateTime 0.2 give 0.4 on X
		// and Y; Z keeps whatever the shared scratch vector last held until the clamp below sets
		// it.
		CalcManager.mCalcVector3.x = mStateTime / EXPAND_TIME;
		CalcManager.mCalcVector3.y = mStateTime / EXPAND_TIME;
		// The clamp stops overshoot on the frame that passes EXPAND_TIME, leaving exactly 1.
		if( mStateTime >= EXPAND_TIME )
		{
			CalcManager.mCalcVector3.x = 1f;
			CalcManager.mCalcVector3.y = 1f;
			CalcManager.mCalcVector3.z = 1f;
		}
		this.gameObject.transform.localScale = CalcManager.mCalcVector3;
	}

	private void StateHideExplanation()
	{
		// Mirror of the show state: e.g. EXPAND_TIME 0.5 and mStateTime 0.2 give 0.6, and at or
		// past EXPAND_TIME the panel is clamped flat at 0.
		CalcManager.mCalcVector3.x = 1 - mStateTime / EXPAND_TIME;
		CalcManager.mCalcVector3.y = 1 - mStateTime / EXPAND_TIME;
		if( mStateTime >= EXPAND_TIME )
		{
			CalcManager.mCalcVector3.x = 0f;
			CalcManager.mCalcVector3.y = 0f;
			CalcManager.mCalcVector3.z = 1f;
		}
		this.gameObject.transform.localScale = CalcManager.mCalcVector3;
	}

	private void StateDirectHideExplanation()
	{

	}

	public bool IsExpand()
	{
		// True while the current scaling step is still running, in either direction.
		return ( mStateTime < EXPAND_TIME );
	}
}
