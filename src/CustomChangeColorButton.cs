/*
 * A click sends the stored color number to the target's ClickChangeColorButton method, so
 * SetSendTarget must be called first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomChangeColorButton : MonoBehaviour {


	int colorNo;

	GameObject sendTarget;
	

	public void SetColorNo(int _no){
		colorNo = _no;
	}

	public void SetSendTarget(GameObject _target){
		sendTarget = _target;
	}

	public void ClickChangeColorButton(){
		sendTarget.SendMessage ("ClickChangeColorButton", colorNo);
	}
}
