/*
 * A challenge select slot: SetButtonData stores its number, thumbnail and clear mark, and
 * ClickButton passes that number to the callback given to SetBtnCallBack.
 */
using UnityEngine;
using System;

public class ChallengeSelect_Button : MonoBehaviour
{
    Scene_ChallengeSelect mTarget = null;
    [SerializeField, Header("花丸")]
    GameObject clearMark;
    [SerializeField, Header("サムネ")]
    SpriteRenderer thumbnail;
    Action<int> btnCallBack = null;
    int btnNo;

    public void SetButtonData(int _no,Sprite _tex, bool _clear)
    {
        btnNo = _no;
        thumbnail.sprite = _tex;
        clearMark.SetActive(_clear);
    }
    public void SetBtnCallBack(Action<int> _btnCallBack)
    {
        btnCallBack = _btnCallBack;
    }
    public void ClickButton()
    {
        // A click before any callback has been set does nothing.
        if (btnCallBack != null)
        {
            btnCallBack(btnNo);
        }
    }
}
