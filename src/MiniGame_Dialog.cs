/*
 * Shows and hides a popup. Show records the reason in FailedType, activates the dialog and grows
 * the frame from zero scale. Hide shrinks the frame over 0.2 s and deactivates the dialog 0.3 s
 * later.
 */
using UnityEngine;

public class MiniGame_Dialog : MonoBehaviour
{
	public enum FAILED_TYPE
	{
		NONE ,
		TITLE ,
	};
	public FAILED_TYPE FailedType;

	[SerializeField]
	private GameObject dialog;
	[SerializeField]
	private GameObject frame;

	void Start()
	{
	}

	public void Show( FAILED_TYPE type )
	{
		FailedType = type;
		dialog.SetActive( true );

		// Resetting x and y to 0 makes every opening animate from nothing, while z keeps its
		// value.
		frame.transform.localScale = new Vector3( 0 , 0 , frame.transform.localScale.z );
		iTween.ScaleTo( frame, iTween.Hash( "x", 1 , "y" , 1 , "time" , 0.2f , "islocal" , true , "easetype" , iTween.EaseType.easeOutQuad ) );
	}

	public void ClickHide()
	{
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK01 , false , 0 , 1 , 1 );
		Hide();
	}

	public void Hide()
	{
		iTween.ScaleTo( frame, iTween.Hash( "x", 0 , "y" , 0 , "time" , 0.2f , "islocal" , true , "easetype" , iTween.EaseType.easeOutQuad ) );
		// The delay outlasts the 0.2 s shrink so the animation is seen, and the string must match
		// the HideInvoke method name.
		Invoke( "HideInvoke" , 0.3f );
	}

	public void HideInvoke()
	{
		dialog.SetActive( false );
	}
}
