/*
 * Drives popup dialogs for editing or deleting online profile data, with one child object per
 * DIALOG_TYPE value. Show records the type, fills in the date text where needed and turns on the
 * backing Frame. A tenth of a second later, ShowInvoke uses iTween to scale the matching dialog up
 * from zero. Hide shrinks the dialog and gives interaction back to onlineProfile, and after 0.3
 * seconds HideInvoke deactivates every dialog. checkFlg links the two delete steps: if it is set
 * when the DELETE dialog closes, the Frame stays on and HideInvoke reopens the dialog as
 * DELETE_CHECK.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineEditableDialog : MonoBehaviour {
	public enum DIALOG_TYPE {
		EDITABLE_EDIT_CHECK,
		EDITABLE_EDIT_NO,
		EDITABLE_TEXT,
		EDITABLE_DELETE,
		EDITABLE_DELETE_CHECK,
		EDITABLE_EDIT_FIRST_CHECK,
	}

	public DIALOG_TYPE dialogType;
	[SerializeField] OnlineProfile	onlineProfile;
	/// <summary>
	/// Indexed by (int)DIALOG_TYPE, so the element order must follow the enum, and there must be an
	/// entry for every type that Show is called with.
	/// </summary>
	[SerializeField] GameObject[]	dialog;
	[SerializeField] Text			check_text;
	[SerializeField] Text			first_check_text;
	[SerializeField] Text			no_text;
	[SerializeField] GameObject		Frame;
	bool							checkFlg;

	void	Start() {
		for (int i = 0; i < dialog.Length; i++) {
			dialog[i].SetActive(false);
		}
		Frame.SetActive(false);
	}

	public void Show(DIALOG_TYPE type) {
		dialogType = type;
		checkFlg = false;
		if (dialogType == DIALOG_TYPE.EDITABLE_EDIT_CHECK) {
			InitEditCheck();
		}
		if (dialogType == DIALOG_TYPE.EDITABLE_EDIT_NO) {
			InitEditNo();
		}
		if (dialogType == DIALOG_TYPE.EDITABLE_DELETE_CHECK) {
			checkFlg = true;
		}
		Frame.SetActive(true);
		Invoke("ShowInvoke", 0.1f );
	}

	public void ShowInvoke() {
		dialog[(int)dialogType].transform.localScale = new Vector3(0.0f, 0.0f, dialog[(int)dialogType].transform.localScale.z);
		iTween.ScaleTo(dialog[(int)dialogType], iTween.Hash("x", 1, "y", 1, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
		dialog[(int)dialogType].SetActive(true);
	}

	public void ClickHide() {
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
		Hide();
	}

	public void Hide() {
		iTween.ScaleTo(dialog[(int)dialogType], iTween.Hash("x", 0, "y", 0, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
		if (checkFlg && dialogType == DIALOG_TYPE.EDITABLE_DELETE) {
		} else {
			Frame.SetActive(false);
		}
		// The 0.3 second delay is longer than the 0.2 second shrink, so dialogs are deactivated
		// only after the animation ends.
		Invoke("HideInvoke", 0.3f );
		onlineProfile.Interactable(true);
	}

	public void HideInvoke() {
		for (int i = 0; i < dialog.Length; i++) {
			dialog[i].SetActive(false);
		}
		if (checkFlg && dialogType == DIALOG_TYPE.EDITABLE_DELETE) {
			Show(DIALOG_TYPE.EDITABLE_DELETE_CHECK);
		}
	}

	private void InitEditCheck() {
		System.DateTime now = SingletonCustom<NiftyNetwork>.Instance.GetNowTime();
		// AddDays rolls the month and year over, so the month and day shown are those seven days
		// after the network time.
		now = now.AddDays(7);
        check_text.text = "<color=#ff0000ff>" + now.Month + "月" + now.Day + "日</color>に再度変更できます。";
	}

	private void InitEditNo() {
		System.DateTime editNo = SingletonCustom<NiftyNetwork>.Instance.GetEditTime();
        no_text.text = "<color=#ff0000ff>" + editNo.Month + "月" + editNo.Day + "日</color>に再度変更できます。";
	}

	private void ClickOk() {
		onlineProfile.Entry();
		Hide();
	}

	private void ClickDeleteOk() {
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
		checkFlg = true;
		Hide();
	}

	private void ClickDeleteCheckOk() {
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
		Hide();
		onlineProfile.DeleteData();
	}
}
