/*
 * Judges clear points that a player eraser must reach, pass through or stop on. It also fails the
 * stage on drops, or when the remaining stock cannot cover the passes still needed. Instances
 * share the static mClearNum, so passes at several points add to one total compared with
 * CLEAR_NEED_NUM. LENGTH_FLG, STOP_FLG, AT_ONCE_CLEAR and CLEAR_TIME select the mode; trigger
 * callbacks read the tag on the collider's parent, collision callbacks the tag on the touching
 * object. mSameCheck limits counting to one pass per stock value per point, and Update advances
 * the still timer the stay callbacks start.
 */
using UnityEngine;

public class Challenge_GoOverCheck : MonoBehaviour {

    [SerializeField] private float CLEAR_TIME = -1.0f;                  // クリア条件となる静止し続ける時間(0以下で無効)

    public bool LENGTH_FLG;                                             // 距離判定を有効化する
    public float HIT_LENGTH;                                            // 判定距離

    public bool STOP_FLG;                                               // クリア地点に止まると成功する

    private float mClearTime;                                           // クリア判定に使う時間
    private bool mClearFlg;                                             // クリア判定中

    [SerializeField] private float CLEAR_NEED_NUM;                      // クリアに必要なクリア地点通過数
    /// <summary>
    /// Static, so every instance reads and adds to one count; each instance's Awake sets it back to
    /// 0.
    /// </summary>
    private static int mClearNum;

    [SerializeField] private bool DROP_NG;

    [SerializeField] private bool AT_ONCE_CLEAR;                        // 一度のオブジェクトの衝突で終了

    /// <summary>
    /// Stock count recorded at this point's last pass; a pass counts only while GetStockNum(0)
    /// differs from it, and the first comparison is against -99.
    /// </summary>
    private int mSameCheck = -99;

    [SerializeField]
    [Header("ストック不足時に失敗にする")] private bool FAILURE_STOCK_NOT_ENOUGH = true;    // ストック不足時に失敗にする

    private void Awake()
    {
        mClearNum = 0;
    }

    /// <summary>
    /// Runs three separate checks each frame: stock shortfall, drop failure and the still timer.
    /// The timer advances only while the eraser is stopped or standing by, so movement pauses it
    /// without resetting it. Only the exit callbacks, or leaving HIT_LENGTH in OnCollisionStay,
    /// reset it, and SetGameClear repeats every frame once CLEAR_TIME is reached.
    /// </summary>
    private void Update()
    {
        // ストック不足時に失敗
        if (FAILURE_STOCK_NOT_ENOUGH)
        {
            // ストック切れの判定
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsDrop() ||
                SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsStopAfter())
            {
                // 現在の消しゴムストックが無限でないなら
                if (!SingletonCustom<Challenge_PlayerManager>.Instance.IsStockInfinity())
                {
                    // 残りのストックではクリアに必要な通過数に届かない場合
                    if (mClearNum + SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 ) + 1 < CLEAR_NEED_NUM)
                    {
                        // 失敗
                        Debug.Log( "失敗" );

                        // Example: CLEAR_NEED_NUM 3, one pass counted and stock count 0 give 1 + 0
                        // + 1 = 2 < 3, so the stage fails; with stock count 1 the sum is 3 and
                        // play continues.
                        SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed( true );

                    }
                }

            }
        }

        // ドロップ時の失敗
        if (DROP_NG &&
            SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsDrop())
        {
            Debug.Log( "失敗" );

            SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed( true );
        }

        // クリア判定中
        if (mClearFlg)
        {
            // 停止中かスタンバイ中の場合
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsStop() ||
                SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsStandby())
            {
                // タイムの加算
                mClearTime += Time.deltaTime;

                // 規定タイムを超えた場合
                if (mClearTime >= CLEAR_TIME)
                {
                    // ゲームクリアのオン
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }

            }
        }
    }

    /// <summary>
    /// Counts a pass on entry in the plain mode only; recording mSameCheck afterwards keeps
    /// OnTriggerStay's plain branch from counting the same shot again.
    /// </summary>
    private void OnTriggerEnter( Collider other )
    {
        // 距離が有効でないかつ、止まっていなければ
        if (!LENGTH_FLG && !STOP_FLG && mSameCheck != SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 ))
        {
            // プレイヤーが通過した場合
            if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER)
            {
                // クリア地点通過数の加算
                mClearNum++;

                // クリアに必要な個数をクリアした場合
                if (mClearNum >= CLEAR_NEED_NUM)
                {
                    Debug.Log( this.gameObject.name + " : " + "mClearNum = " + mClearNum );

                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }

                // ストック数記録
                mSameCheck = SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 );

            }
        }
    }

    /// <summary>
    /// Anything whose collider parent is not player-tagged is ignored before any mode is checked.
    /// </summary>
    private void OnTriggerStay( Collider other )
    {
        // プレイヤー以外は通さない
        if (other.transform.parent.tag != Challenge_Data.TAG_PLAYER)
        {
            return;
        }


        // 距離が有効な場合
        if (LENGTH_FLG)
        {
            // 停止中かスタンバイ中の場合
            if (other.transform.parent.GetComponent<Challenge_Player>().IsStop() ||
                other.transform.parent.GetComponent<Challenge_Player>().IsStandby())
            {
                // Distance runs from this object to the collider's parent; at HIT_LENGTH or less
                // while stopped the stage clears at once, and mClearNum plays no part in this
                // mode.
                if (Vector3.Distance( transform.position, other.transform.parent.position ) <= HIT_LENGTH)
                {
                    Debug.Log( "Clear : " + this.gameObject.name );

                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }

            }
        }
        // 止まらせる必要がある場合
        else if (STOP_FLG)
        {
            // 停止中かスタンバイ中の場合
            if (other.transform.parent.GetComponent<Challenge_Player>().IsStop() ||
                other.transform.parent.GetComponent<Challenge_Player>().IsStandby())
            {
                // クリア時間が0以下であれば
                if (CLEAR_TIME <= 0)
                {
                    // ストック数チェック
                    if (mSameCheck != SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 ))
                            {

                                // クリア地点通過数の加算
                                mClearNum++;

                                // With CLEAR_TIME 0 or less, stopping inside counts one pass per
                                // stock value instead of clearing directly, so several stops can
                                // be needed to reach CLEAR_NEED_NUM.
                                Debug.Log( "mClearNum++;" );

                                // クリアに必要な個数をクリアした場合
                                if (mClearNum >= CLEAR_NEED_NUM)
                                {
                                    Debug.Log( this.gameObject.name + " : " + "mClearNum = " + mClearNum );

                                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                                }

                                // ストック数記録
                                mSameCheck = SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 );
                            }
                        }
                // 正の場合
                else
                {
                    // クリア判定中でないなら
                    if (!mClearFlg)
                    {
                        // クリア判定時間をリセットし、クリア判定をオンにする
                        mClearTime = 0.0f;

                        // The timer starts once per stay; later frames leave mClearTime alone so
                        // Update keeps adding to it until an exit.
                        mClearFlg = true;
                    }
                }
            }
        }
        else
        {

            // ストック数チェック
            if (mSameCheck != SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 ))
            {
                // クリア地点通過数の加算
                mClearNum++;

                // In plain mode, staying inside also counts as a pass, so a pass is counted even
                // without a fresh OnTriggerEnter, still limited by mSameCheck to one per stock
                // value.
                Debug.Log( "mClearNum++;" );

                // クリアに必要な個数をクリアした場合
                if (mClearNum >= CLEAR_NEED_NUM)
                {
                    Debug.Log( this.gameObject.name + " : " + "mClearNum = " + mClearNum );

                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }

                // ストック数記録
                mSameCheck = SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 );
            }
        }
    }

    private void OnTriggerExit( Collider other )
    {
        // Leaving the spot restarts the still timer, as OnCollisionExit does.
        mClearFlg = false;
        mClearTime = 0.0f;
    }

    /// <summary>
    /// Collision counterpart of OnTriggerEnter, reading the tag on the touched object itself
    /// instead of its parent.
    /// </summary>
    private void OnCollisionEnter( Collision other )
    {
        // 距離が有効でないかつ、止まっていなければ
        if (!LENGTH_FLG && !STOP_FLG && mSameCheck != SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 ))
        {
            // プレイヤーが通過した場合
            if (other.transform.tag == Challenge_Data.TAG_PLAYER)
            {
                // クリア地点通過数の加算
                mClearNum++;

                Debug.Log( "mClearNum++;" );

                // クリアに必要な個数をクリアした場合
                if (mClearNum >= CLEAR_NEED_NUM)
                {
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }

                // ストック数記録
                mSameCheck = SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 );
            }
        }
    }

    private void OnCollisionStay( Collision other )
    {
        // プレイヤー以外は通さない
        if (other.transform.tag != Challenge_Data.TAG_PLAYER)
        {
            return;
        }

        // 距離が有効な場合
        if (LENGTH_FLG)
        {
            // Unlike OnTriggerStay, distance is tested before the stop state, and being beyond
            // HIT_LENGTH also drops any running still timer.
            if (Vector3.Distance( transform.position, other.transform.position ) <= HIT_LENGTH)
            {
                // 停止中かスタンバイ中の場合
                if (other.transform.GetComponent<Challenge_Player>().IsStop() ||
                    other.transform.GetComponent<Challenge_Player>().IsStandby())
                {
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }
            }
            else
            {
                mClearFlg = false;
                mClearTime = 0.0f;
            }
        }
        // 止まらせる必要がある場合
        else if (STOP_FLG)
        {
            // 停止中かスタンバイ中の場合
            if (other.transform.GetComponent<Challenge_Player>().IsStop() ||
                other.transform.GetComponent<Challenge_Player>().IsStandby())
            {
                // クリア時間が0以下であれば
                if (CLEAR_TIME <= 0)
                {
                    // Here CLEAR_TIME of 0 or less clears at once on a stopped contact, while the
                    // trigger path counts a pass instead.
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }
                // 正の場合
                else
                {
                    // クリア判定中でないなら
                    if (!mClearFlg)
                    {
                        // クリア判定時間をリセットし、クリア判定をオンにする
                        mClearTime = 0.0f;

                        mClearFlg = true;
                    }
                }
            }
        }
        else if (AT_ONCE_CLEAR)
        {
            // AT_ONCE_CLEAR ends the stage on any player contact, moving or stopped, and skips
            // pass counting.
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
        }
        else
        {
            // ストック数チェック
            if (mSameCheck != SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 ))
            {
                // クリア地点通過数の加算
                mClearNum++;

                Debug.Log( "mClearNum++;" );

                // クリアに必要な個数をクリアした場合
                if (mClearNum >= CLEAR_NEED_NUM)
                {
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }

                // ストック数記録
                mSameCheck = SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 );
            }
        }
    }

    private void OnCollisionExit( Collision other )
    {
        // Any collision ending resets the still timer, whether or not the object was a player.
        mClearFlg = false;
        mClearTime = 0.0f;
    }
}
