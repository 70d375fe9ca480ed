/*
 * Forwards a stage button tap to its Scene_MultiStageSelect, passing the number parsed from the
 * object name once "Button" is removed, e.g. Button12 sends 12; SetSendTarget must run first.
 */
using UnityEngine;

/**
* @brief ステージ選択ボタン
* @date 2013/09/09
*/
public class MultiStageSelect_Button : MonoBehaviour
{
	private Scene_MultiStageSelect mTarget;
	private string NAME_BASE = "Button";

	public GameObject mClearMark;

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	public void SetSendTarget(Scene_MultiStageSelect _target)
	{
		mTarget = _target;
	}

	public void ClickButton()
	{
		mTarget.ClickButton( int.Parse( this.gameObject.name.Replace(NAME_BASE, string.Empty) ) );
	}
}
