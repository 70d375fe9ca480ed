/*
 * Runs a once-per-day bonus popup: on Start it asks NiftyNetwork for the server time, and
 * CallbackTime decides from PlayerPrefs whether today's bonus is still unclaimed and the monthly
 * count is below 25. If so, it awards the points, builds a 5x5 grid of point labels and check
 * marks, and stamps today's cell. A chain of coroutine, iTween and Invoke callbacks then opens the
 * points-gained dialog and sets isCanClose. From there, either the list close button or a finished
 * video ad (which grants the points a second time) ends the flow through callBackEndProcess. The
 * count and date are kept under the DEFINE_ROGIN_* keys and reset whenever the stored month or
 * year differs from the server date.
 */
using UnityEngine;
using System.Collections;

public class RoginBonus : MonoBehaviour 
{
    /// <summary>
    /// Distance in local units between neighbouring cells, used both across the five columns and
    /// down the five rows.
    /// </summary>
    private const float CELL_INTERVAL = 112.0f;
    /// <summary>
    /// Number of grid cells, which is also the largest count that can still earn a bonus;
    /// CallbackTime stops showing the dialog once the count reaches it.
    /// </summary>
    private const int CELL_MAX_NUM = 25;
    /// <summary>
    /// Extra downward shift applied to every label and check mark relative to its cell position.
    /// </summary>
    private const float POINT_OFFSET = 8.0f;

    /// <summary>
    /// PlayerPrefs keys for the date of the last award and for the running count within the current
    /// month.
    /// </summary>
    private const string DEFINE_ROGIN_BONUS_DAY = "DEFINE_ROGIN_BONUS_DAY";
    private const string DEFINE_ROGIN_BONUS_MONTH = "DEFINE_ROGIN_BONUS_MONTH";
    private const string DEFINE_ROGIN_BONUS_YEAR = "DEFINE_ROGIN_BONUS_YEAR";
    private const string DEFINE_ROGIN_COUNT = "DEFINE_ROGIN_COUNT";

    [SerializeField]
    private GameObject listDialog;
    [SerializeField]
    private GameObject dialogBack;
    [SerializeField]
    private OnlineAccessDialog accessDialog;
    [SerializeField]
    private tk2dSprite monthSprite;
    [SerializeField]
    private Transform cellBaseAnchor;
    [SerializeField]
    private Transform cellParentObj;
    [SerializeField]
    private ParticleSystem checkEffect;
    [SerializeField]
    private GameObject getPointDialog;
    [SerializeField]
    private GameObject getPointFade;
    [SerializeField]
    private GameObject videoAdButton;
    [SerializeField]
    private GameObject videoAdInfoText;
    [SerializeField]
    private TextMesh getPointText;
    [SerializeField]
    private GameObject getPointCloseBtn;

    /// <summary>
    /// Filled by CreateCellObj, indexed by cell number 0 to 24; slots it skips stay null.
    /// </summary>
    private TextMesh[] cellText;
    private tk2dSprite[] checkSprite;

    /// <summary>
    /// Points for each cell; the award for the Nth counted day is element N-1, so every fifth cell
    /// holds a larger value.
    /// </summary>
    private int[] bonusPointList = new int [CELL_MAX_NUM] {
        300,100,100,100,500,
        100,300,100,100,1000,
        100,100,300,100,1500,
        100,100,100,300,2000,
        100,100,100,100,3000,
    };

    private System.Action callBackEndProcess;
    private InviteDialog inviteDialog;

    /// <summary>
    /// Becomes true only when the points-gained dialog appears, so CloseListDialog ignores clicks
    /// while the stamp animation is still running.
    /// </summary>
    private bool isCanClose;
    /// <summary>
    /// Points awarded in this session, reused by the dialog text and by the video-ad bonus.
    /// </summary>
    private int saveGetPoint;
    /// <summary>
    /// Set after a completed video ad, so closing the points dialog also closes the whole list.
    /// </summary>
    private bool isWatchedVideoAd;

    void Start()
    { 
        // Zero scale keeps the list invisible until OpenListDialog tweens it up to 1.
        listDialog.transform.SetLocalScale(0f, 0f, 1f);
        dialogBack.SetActive(false);

        cellText = new TextMesh[CELL_MAX_NUM];
        checkSprite = new tk2dSprite[CELL_MAX_NUM];
        getPointDialog.SetActive(false);
        getPointFade.SetActive(false);
        getPointDialog.transform.SetLocalScale(0f, 0f, 1f);

        // ネットに接続できているかどうか
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // The access dialog stays up until CallbackTime hides it.
            accessDialog.Show(false, true);
            //正確な時刻を取得してくる
            //時間を見てログインボーナスが出現するか判断
            SingletonCustom<NiftyNetwork>.Instance.CallNowTime(CallbackTime, true);
        }
        else
        {
            // Offline there is no bonus, so the end callback fires at once; it only runs if it was
            // registered before Start.
            if (this.callBackEndProcess != null)
            {
                this.callBackEndProcess();
            }
        }

        //招待画面要素の取得
        inviteDialog = GameObject.Find("InviteDialog").GetComponent<InviteDialog>();
    }

    void OnDisable()
    {
        StopCoroutine(DelayAnimationCheckMark(0f, 0));
        CancelInvoke();
    }
    
    /// <summary>
    /// Handles the server-time reply; every path either opens the list dialog or invokes
    /// callBackEndProcess, so callers always get their continuation.
    /// </summary>
    public void CallbackTime(NiftyNetwork.ReturnTime time)
    {
        accessDialog.Hide();
        // ネットに接続できているかどうか
        if (time.success)
        {
            // ネットに接続できているなら
            Scene_Title.showRecommendAppNo = time.appNum;
            Scene_Title.showRecommendTextNo = time.appTextNum;

            // Both invite dates are saved on every successful reply, whether or not a bonus is
            // shown.
            SaveFirstDateInvite(time.dateTime.Value);
            SaveDateInvite(time.dateTime.Value);
            
            // Example: stored count 24 and a new day gives count 25 and the last cell's 3000
            // points; at 25 no dialog appears until a month or year change resets the count.
            if (!CheckRoginToday(time.dateTime.Value)
                && GetRoginCount() < CELL_MAX_NUM)
            {
                // The date is stored before the dialog opens, so a later reply on the same day
                // finds it already claimed.
                SetDate(time.dateTime.Value);
                OpenListDialog(time.dateTime.Value.Month);
            }
            else if (this.callBackEndProcess != null)
            {
                this.callBackEndProcess();
            }

            // The help flag forces the marker on, but the reward-10 flag below overrides both it
            // and the server value to off.
            if (PlayerPrefs.GetInt(InviteMenuDialog.SAVE_INVITE_HELP, 0) == 0)
            {
                time.newInviteFlg = true;
            }

            if (PlayerPrefs.GetInt(InviteRewardDialog.SAVE_INVITE_REWARD_10, 0) != 0)
            {
                time.newInviteFlg = false;
            }

            inviteDialog.ShowExclalmation(time.newInviteFlg);
        }
        else
        {
            if (this.callBackEndProcess != null)
            {
                this.callBackEndProcess();
            }
        }
    }

    public void SaveFirstDateInvite(System.DateTime dateTime)
    {
        // "none" is the default for a missing key, so only the first successful reply ever writes
        // this date.
        if (PlayerPrefs.GetString(InviteDialog.SAVE_FIRST_LOGIN_TIME, "none") == "none")
        {
            PlayerPrefs.SetString(InviteDialog.SAVE_FIRST_LOGIN_TIME, dateTime.ToString("yyyy/MM/dd"));
        }
    }

    public void SaveDateInvite(System.DateTime dateTime)
    {
        PlayerPrefs.SetString(InviteDialog.SAVE_LOGIN_TIME, dateTime.ToString("yyyy/MM/dd"));
    }

    #region Login関連
    private void SetDate(System.DateTime dateTime)
    {
        SetLastRoginDay(dateTime.Day);
        SetLastRoginMonth(dateTime.Month);
        SetLastRoginYear(dateTime.Year);
    }

    /// <summary>
    /// Returns true only when day, month and year all match the stored date. A different month or
    /// year also wipes the count, so counts restart each calendar month; a different day alone
    /// returns false and keeps the count.
    /// </summary>
    private bool CheckRoginToday(System.DateTime dateTime)
    {
        bool ans = true;

        if (GetLastRoginDay() != dateTime.Day)
        {
            ans = false;
        }

        if (GetLastRoginMonth() != dateTime.Month)
        {
            RecetRoginData();
            return false;
        }

        if (GetLastRoginYear() != dateTime.Year)
        {
            RecetRoginData();
            return false;
        }

        return ans;
    }
 
    /// <summary>
    /// Zeroes all four keys; a stored date of 0/0/0 never matches a real date.
    /// </summary>
    private void RecetRoginData()
    {
        Debug.Log("reset");
        SetRoginCount(0);
        SetLastRoginDay(0);
        SetLastRoginMonth(0);
        SetLastRoginYear(0);
    }

    private void SetLastRoginDay(int _day)
    {
        PlayerPrefs.SetInt(DEFINE_ROGIN_BONUS_DAY, _day);
    }

    private int GetLastRoginDay()
    {
        return PlayerPrefs.GetInt(DEFINE_ROGIN_BONUS_DAY, 0);
    }

    private void SetLastRoginMonth(int _month)
    {
        PlayerPrefs.SetInt(DEFINE_ROGIN_BONUS_MONTH, _month);
    }

    private int GetLastRoginMonth()
    {
        return PlayerPrefs.GetInt(DEFINE_ROGIN_BONUS_MONTH, 0);
    }
    private void SetLastRoginYear(int _year)
    {
        PlayerPrefs.SetInt(DEFINE_ROGIN_BONUS_YEAR, _year);
    }

    private int GetLastRoginYear()
    {
        return PlayerPrefs.GetInt(DEFINE_ROGIN_BONUS_YEAR, 0);
    }

    private void AddRoginCount()
    {
        // Read-modify-write of the stored count; GiveRoginBonus relies on it running exactly once
        // per award.
        PlayerPrefs.SetInt(DEFINE_ROGIN_COUNT, GetRoginCount() + 1);
    }

    private void SetRoginCount(int _count)
    {
        PlayerPrefs.SetInt(DEFINE_ROGIN_COUNT, _count);
    }

    private int GetRoginCount()
    {
        return PlayerPrefs.GetInt(DEFINE_ROGIN_COUNT, 0);
    }
    #endregion

    #region ListDialog関連
    /// <summary>
    /// 一覧ダイアログの表示
    /// </summary>
    /// <param name="_nowMonth"></param>
    private void OpenListDialog(int _nowMonth)
    {
        // GiveRoginBonus must run before CreateCellObj, because the grid layout and the stamped
        // cell both depend on the updated count.
        listDialog.transform.SetLocalScale(0f, 0f, 1f);
        dialogBack.SetActive(true);
        iTween.ScaleTo(listDialog, iTween.Hash(
            "x", 1,
            "y", 1,
            "delay", 0.4f,
            "time", 0.4f,
            "islocal", true,
            "easetype", iTween.EaseType.easeOutBounce));

        //ポイント計算
        GiveRoginBonus();
        // Sprite names are "rogin_" plus the month number 1 to 12.
        monthSprite.SetSprite("rogin_" + _nowMonth);
        CreateCellObj();
    }

    /// <summary>
    /// ダイアログを閉じる
    /// </summary>
    public void CloseListDialog()
    {
        // Clicks are ignored until DelayBonusGetDialog has run.
        if (!isCanClose) { return; }
        iTween.ScaleTo(listDialog, iTween.Hash(
            "x", 0,
            "y", 0,
            "time", 0.2f,
            "islocal", true,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "CompleteCloseDialog",
            "oncompletetarget", this.gameObject));

        //SEの再生
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0f, 1f, 1f);
    }

    /// <summary>
    /// Runs when the shrink tween finishes, which is also the point where the continuation
    /// registered by the caller is invoked.
    /// </summary>
    private void CompleteCloseDialog()
    {
        dialogBack.SetActive(false);

        if (this.callBackEndProcess != null)
        {
            this.callBackEndProcess();
        }
    }
    #endregion

    #region ListDialog_CellObj関連
    /// <summary>
    /// ポイントの計算
    /// </summary>
    private void GiveRoginBonus()
    {
        AddRoginCount();
        Debug.Log("login: " + GetRoginCount());
        // Example: a count of 0 becomes 1 and awards bonusPointList[0] = 300; a count of 9 becomes
        // 10 and awards 1000.
        saveGetPoint = bonusPointList[GetRoginCount() - 1];
        GameSaveData.AddEraserPoint(saveGetPoint);
        Debug.Log("point:" + saveGetPoint);
    }

    /// <summary>
    /// 日付の文字とチェックマークの生成
    /// </summary>
    private void CreateCellObj()
    {
        // Cells from the current count onward get point labels, and cells below the count get
        // check marks. Today's cell gets both, because its label is hidden only once the stamp
        // lands.
        for (int i = 0; i < CELL_MAX_NUM; i++)
        {
            //現在ログイン日数以下はPT表記にしない
            if (i + 1 >= GetRoginCount())
            {
                cellText[i] = (Instantiate(Resources.Load("RoginBonus/RoginBonusPointText"), this.transform.position, Quaternion.identity) as GameObject).GetComponent<TextMesh>();
                cellText[i].transform.parent = cellParentObj;
                // Column is i % 5 and row is i / 5; for i = 7 that gives x = base + 224 and y =
                // base - 112 - 8.
                cellText[i].transform.SetLocalPosition(
                    cellBaseAnchor.localPosition.x + ((i % 5) * CELL_INTERVAL),
                    cellBaseAnchor.localPosition.y - ((i / 5) * CELL_INTERVAL) - POINT_OFFSET, -1f);
                cellText[i].transform.SetLocalScale(1f, 1f, 1f);
                cellText[i].text = bonusPointList[i] + "P";

                //色をかえたり
                if ((i + 1) % 5 == 0)
                {
                    //5の倍数 赤字
                    cellText[i].color = new Color(1f, 0.2f, 0f, 1f);
                }
                else
                {
                    // Default green, overridden to blue for cells 1, 7, 13 and 19; every fifth
                    // cell takes the red-orange branch above.
                    cellText[i].color = new Color(0.16f, 0.36f, 0.02f, 1f);
                    //1.7.13.19の時は青
                    switch (i + 1)
                    {
                        case 1:
                        case 7:
                        case 13:
                        case 19:
                            cellText[i].color = new Color(0.29f, 0.34f, 0.9f, 1f);
                            break;
                    }
                }
            }

            // The z of -2 separates check marks from the labels at -1.
            if (i < GetRoginCount())
            {
                checkSprite[i] = (Instantiate(Resources.Load("RoginBonus/RoginBonusCheckMark"), this.transform.position, Quaternion.identity) as GameObject).GetComponent<tk2dSprite>();
                checkSprite[i].transform.parent = cellParentObj;
                checkSprite[i].transform.SetLocalPosition(
                    cellBaseAnchor.localPosition.x + ((i % 5) * CELL_INTERVAL),
                    cellBaseAnchor.localPosition.y - ((i / 5) * CELL_INTERVAL) - POINT_OFFSET, -2f);
                checkSprite[i].transform.SetLocalScale(1f, 1f, 1f);
                //今日取るポイントははんこがおされる動作
                if (i + 1 == GetRoginCount())
                {
                    // Only today's cell, at index count-1, is animated; earlier marks appear
                    // immediately.
                    AnimationObject(i);
                }
            }
        }
    }

    private void AnimationObject(int _no)
    {
        // The mark is hidden now and reappears after the delay in DelayAnimationCheckMark.
        checkSprite[_no].gameObject.SetActive(false);
        StartCoroutine(DelayAnimationCheckMark(2.0f, _no));
    }

    IEnumerator DelayAnimationCheckMark(float _delay, int _no)
    {
        // Waits 2 seconds, which includes the 0.4 s delay and 0.4 s bounce of the list opening,
        // before stamping.
        yield return new WaitForSeconds(_delay);

        checkSprite[_no].gameObject.SetActive(true);
        checkSprite[_no].transform.SetLocalScale(5f, 5f, 1f);

        //少しおおきめから表示
        iTween.ScaleTo(checkSprite[_no].gameObject, iTween.Hash(
            "x", 1.0f,
            "y", 1.0f,
            "time", 0.2f,
            "islocal", true,
            "easetype", iTween.EaseType.easeOutBack,
            "oncomplete", "CompleteCheckMarkAnim",
            "oncompletetarget", this.gameObject));

        //エフェクトをisshoni
        checkEffect.transform.SetPositionX(checkSprite[_no].transform.position.x);
        // Only x and y are moved, so the particle system keeps its own depth.
        checkEffect.transform.SetPositionY(checkSprite[_no].transform.position.y);

        //文字は非表示に
        cellText[_no].gameObject.SetActive(false);
        // The label under the stamp is hidden and the hit sound plays together with the scale-down
        // from 5 to 1.
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.OBJ_HIT05, false, 0f, 1f, 1f);
    }

    /// <summary>
    /// Called by iTween when the stamp reaches scale 1; it starts the last link of the chain, with
    /// a half-second pause before the dialog.
    /// </summary>
    private void CompleteCheckMarkAnim()
    {
        //パーティクル再生
        checkEffect.Play();

        //少しディレイして獲得ポイントの表示
        Invoke("DelayBonusGetDialog", 0.5f);
    }

    /// <summary>
    /// Shows the awarded amount and enables closing; the list itself stays open behind the fade.
    /// </summary>
    private void DelayBonusGetDialog()
    {
        //ポイントを獲得したダイアログの表示
        getPointText.text = saveGetPoint.ToString() + "Pを" + System.Environment.NewLine + "獲得しました！";
        getPointFade.SetActive(true);
        getPointDialog.SetActive(true);

        getPointDialog.transform.SetLocalScale(0f, 0f, 1f);
        iTween.ScaleTo(getPointDialog, iTween.Hash(
            "x", 1f,
            "y", 1f,
            "time", 0.4f,
            "islocal", true,
            "easetype", iTween.EaseType.easeOutBounce));
        // Set here rather than earlier so the list cannot be closed mid-animation.
        isCanClose = true;
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.ONLINE_WIN, false, 0f, 1f, 1f);
    }
    #endregion

    #region CallBackspute関連
    /// <summary>
    /// コールバックの登録（ここ重要）
    /// </summary>
    /// <param name="_callBack"></param>
    public void SetCallBackEndProcess(System.Action _callBack)
    {
        // Replaces any earlier callbacks, whereas AddCallBackEndProcess chains another delegate
        // onto the multicast list.
        this.callBackEndProcess = _callBack;
    }

    /// <summary>
    /// コールバックの追加登録
    /// </summary>
    /// <param name="_callBack"></param>
    public void AddCallBackEndProcess(System.Action _callBack)
    {
        // コールバックに登録
        this.callBackEndProcess += _callBack;
    }

    /// <summary>
    /// コールバックのリセット
    /// </summary>
    public void ResetCallBackEndProcess()
    {
        this.callBackEndProcess = null;
    }
    #endregion

    #region GetPointDialog関連
    /// <summary>
    /// ポイント獲得したダイアログを閉じる
    /// </summary>
    public void ClickCloseGetPointDialog()
    {
        // Shrinks the points dialog; what happens to the list afterwards depends on
        // isWatchedVideoAd.
        iTween.ScaleTo(getPointDialog, iTween.Hash(
            "x", 0,
            "y", 0,
            "time", 0.2f,
            "islocal", true,
            "easetype", iTween.EaseType.easeOutQuad,
            "oncomplete", "CompleteClosePointGetDialog",
            "oncompletetarget", this.gameObject));

        //SEの再生
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0f, 1f, 1f);
    }

    /// <summary>
    /// Without a video ad only the points dialog goes away and the user still closes the list with
    /// CloseListDialog.
    /// </summary>
    private void CompleteClosePointGetDialog()
    {
        getPointFade.SetActive(false);
        getPointDialog.SetActive(false);

        //動画見終わってから閉じる時はリスト全体を阻害しない
        if (isWatchedVideoAd)
        {
            // The list is deactivated rather than tweened and CompleteCloseDialog runs directly,
            // so the end callback still fires.
            listDialog.SetActive(false);
            CompleteCloseDialog();
        }
    }

    public void ClickVideoAdButton()
    {
        // The same failure dialog is shown when offline and when no ad can be played.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            //ネットに接続できているなら・・・
            if (AdManager.Instance.IsCanPlayVideAd())
            {
                AdManager.Instance.PlayVideoAd(true, CallBackCompleteVideoAd);
            }
            else
            {
                //ダイアログ出力
                SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(
                            "通信に失敗しました",
                            null,
                            string.Empty,
                            -1.0f,
                            true,
                            1.0f);
            }
        }
        else
        {
            //ダイアログ出力
            SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(
                        "通信に失敗しました",
                        null,
                        string.Empty,
                        -1.0f,
                        true,
                        1.0f);
        }
    }

    /// <summary>
    /// Grants saveGetPoint a second time, so the red total shown (for example 2 x 500 = 1000) is
    /// the base award plus the ad bonus.
    /// </summary>
    private void CallBackCompleteVideoAd()
    {
        //ここにボーナス点をもらうコールバック
        GameSaveData.AddEraserPoint(saveGetPoint);
        Debug.Log("point:" + saveGetPoint);

        //ポイントを獲得したダイアログの表示
        //背景の変更
        getPointText.text =
            "<color=#FF0000>" + (saveGetPoint * 2).ToString() + "P</color>を" + System.Environment.NewLine + "獲得しました！";
        // The text moves to y 0, the frame is reskinned and its collider disabled to fit the
        // doubled-points layout.
        getPointText.transform.SetLocalPositionY(0f);

        tk2dSprite frame =
            getPointDialog.transform.Find("Frame").GetComponent<tk2dSprite>();
        frame.SetSprite("bg_frame");
        frame.scale = new Vector3(0.9f, 1f, 1f);
        frame.gameObject.GetComponent<BoxCollider>().enabled = false;

        //動画ボタンを非表示にする
        videoAdButton.SetActive(false);
        videoAdInfoText.SetActive(false);
        // With the ad and close buttons hidden, closing goes through the points dialog, and
        // isWatchedVideoAd routes that to the list close.
        getPointCloseBtn.SetActive(false);

        isWatchedVideoAd = true;
    }
    #endregion
}
