/*
 * Shows a promotion dialog for another app and remembers in PlayerPrefs that it was closed. Open
 * scales the dialog in and hides the result rectangle ad. ClickCloseButton saves isCBDialogOpen as
 * true and scales the dialog out, and after 0.5 seconds deactivates it and shows the ad again.
 * Challenge_Result reads isCBDialogOpen to decide whether to open the dialog and to block its own
 * buttons.
 */
using UnityEngine;
using System.Collections;

public class ClusterBattleCollaboDialog : SingletonCustom<ClusterBattleCollaboDialog> {

    [SerializeField]
    private GameObject dialog;

    /// <summary>
    /// Holds 1 after the first close. 0 or a missing key means the dialog has not been closed yet.
    /// </summary>
    private static string PREF_IS_CB_DIALOG_OPEN = "PREF_IS_CB_DIALOG_OPEN_0";

    public static bool isCBDialogOpen
    {
        get
        {
            return PlayerPrefs.GetInt(PREF_IS_CB_DIALOG_OPEN, 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(PREF_IS_CB_DIALOG_OPEN, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    public void Open()
    {
        dialog.SetActive(true);
        // Keeps the result rectangle ad hidden while the dialog is up; _ObjHide shows it again.
        AdManager.Instance.HideAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);

        iTween.ScaleTo(dialog, iTween.Hash(
            iTween.PARAM_LIST.X, 1f, 
            iTween.PARAM_LIST.Y, 1f,
            iTween.PARAM_LIST.TIME, 0.5f, 
            iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack));
    }

    public void ClickCloseButton()
    {
        // Saved before the close animation starts, so the flag persists even if the scene changes
        // during it.
        isCBDialogOpen = true;

        iTween.ScaleTo(dialog, iTween.Hash(
            iTween.PARAM_LIST.X, 0f, 
            iTween.PARAM_LIST.Y, 0f,
            iTween.PARAM_LIST.TIME, 0.5f, 
            iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeInBack));

        StartCoroutine(_ObjHide());

        //	決定音の取得
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
    }


    private IEnumerator _ObjHide()
    {
        // Matches the 0.5-second scale-out before deactivating the dialog.
        yield return new WaitForSeconds(0.5f);
        dialog.SetActive(false);
        AdManager.Instance.ShowAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
    }

    /// <summary>
    /// Opens the store page, with the language parameter chosen by Define.IsEnglishLanguage.
    /// </summary>
    public void ClickIconButton()
    {
        // クラスタバトルのストアページへ遷移
        if (Define.IsEnglishLanguage())
        {
            Application.OpenURL("market://details?id=jp.co.dravito.lormerio.clusterbattleofficial&hl=en");
        }
        else
        {
            Application.OpenURL("market://details?id=jp.co.dravito.lormerio.clusterbattleofficial&hl=jp");
        }
    }

    public bool IsOpen()
    {
        // Reports only the active state, so it stays true during the close animation until
        // _ObjHide runs.
        return dialog.activeSelf;
    }
}
