/*
 * Shows and hides a help panel with a scale tween. Show turns on the backdrop and the panel and
 * grows the panel to full size over 0.5 s. Close shrinks it, and a coroutine turns both objects
 * off once that same 0.5 s has passed. OnDisable hides both at once, so the panel comes back
 * hidden.
 */
using UnityEngine;
using System.Collections;

public class ChallengeSelect_Help : MonoBehaviour {

	[SerializeField]
	[Header("ヘルプオブジェクト")]
	GameObject helpObj;

	[Header("ヘルプ背景")]
	[SerializeField]
	GameObject helpBack;


	public void Show(){

		helpBack.SetActive (true);
		helpObj.SetActive (true);
		// The scale tween starts from whatever scale the panel has now.
		iTween.ScaleTo(helpObj,iTween.Hash (iTween.PARAM_LIST.X,1f,iTween.PARAM_LIST.Y, 1f, iTween.PARAM_LIST.TIME,0.5f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack));


	}

	public void ClickHelp(){
		Close ();
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false);
	}

	public void Close(){
		iTween.ScaleTo(helpObj.gameObject,iTween.Hash (iTween.PARAM_LIST.X,0f,iTween.PARAM_LIST.Y, 0f, iTween.PARAM_LIST.TIME,0.5f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeInBack));
		StartCoroutine (_HelpClose ());

	}

	/// <summary>
	/// The wait matches the 0.5 s close tween, so the panel disappears only after it has finished
	/// shrinking.
	/// </summary>
	IEnumerator _HelpClose(){
		yield return new WaitForSeconds (0.5f);
		helpObj.SetActive (false);
		helpBack.SetActive (false);

	}

	public void OnDisable(){
		iTween.Stop(helpObj.gameObject);
		helpObj.SetActive (false);
		helpBack.SetActive (false);
	}
	/// <summary>
	/// Still true during the close animation, until _HelpClose turns the panel off.
	/// </summary>
	public bool IsShow(){
		return helpObj.activeSelf;
	}
	
	
}
