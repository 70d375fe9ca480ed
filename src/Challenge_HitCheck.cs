/*
 * Counts and reacts to contacts between this object and players, tagged stage objects or targets,
 * with inspector flags choosing which contacts count and what a hit does. The physics callbacks
 * filter each contact by kind, player number, turn and motion state, then pass the player's piece
 * or the object to AddHitCount. AddHitCount applies the duplicate and range filters and, only
 * while isHit is clear, records the hit and runs the enabled effects: failure, clear ranking,
 * drop, hide, recolor, kinematic lock and particles. Update decides when isHit and checkObj are
 * cleared, which controls whether a later contact can act again, and on standby it can undo the
 * recolor and reset all counters.
 */
using System.Collections.Generic;
using UnityEngine;

///@brief 当たり判定
public class Challenge_HitCheck : MonoBehaviour
{
    // 接触した瞬間のみ判定する
    [Header("当たればOK")]
    [SerializeField]
    private bool IS_MOMENT = false;
    // プレイヤーを判定対象にする
    [SerializeField]
    [Header("プレイヤーを確認")]
    private bool IS_PLAYER_CHECK = true;
    // 判定プレイヤー番号
    [SerializeField]
    [Header("判定プレイヤー番号")]
    private int CHECK_PLAYER_NO = -1;
    // 現在のターンのプレイヤーの接触のみ判定
    [SerializeField]
    [Header("現在のターンのプレイヤーのみ判定")]
    private bool IS_CHECK_NOW_TURN = false;
    // オブジェクトを判定対象にする
    [SerializeField]
    [Header("オブジェクトを確認")]
    private bool IS_OBJ_CHECK = false;
    // ターゲットを判定対象にする
    [SerializeField]
    [Header("ターゲットを確認")]
    private bool IS_TARGET_CHECK = false;
    // ストック毎に判定をもう一度する制御
    [Header("１ストック１度のみ判定")]
    [SerializeField]
    private bool IS_ONCE_ONLY_AT_STOCK = false;
    // １ストック毎の接触リセット
    [SerializeField]
    [Header("１ストック毎にリセット")]
    private bool IS_RESET_ONE_STOCK = false;
    // １度のみ判定
    [SerializeField]
    [Header("１個のみ判定")]
    private bool IS_ONLY_ONE_CHECK = false;
    /// <summary>
    /// When true, Update never clears isHit, so after the first accepted hit no later hit is acted
    /// on until GetResetHitData or the per-stock reset runs.
    /// </summary>
    [SerializeField]
    [Header("１度のみ判定")]
    private bool IS_ONLY_ONCE_CHECK = false;
    /// <summary>
    /// When true, AddHitCount ignores any object already in mCheckObjList, which is emptied only by
    /// the per-stock reset in Update.
    /// </summary>
    [Header("重複なし")]
    [SerializeField]
    private bool IS_NO_DUPLICATION = false;

    // 接触時ゲームオーバーにする
    [Header("接触NG")]
    [SerializeField]
    private bool IS_CONTACT_NG = false;
    // 接触時落下状態にする
    [Header("落下に変更")]
    [SerializeField]
    private bool IS_CHANGE_DROP = false;
    // 接触時非表示にする
    [SerializeField]
    [Header("接触時非表示にする")]
    private bool IS_HIT_INVISIBLE = false;
    // 接触時プレイヤーをクリアにする
    [Header("接触時プレイヤーをクリアにする")]
    [SerializeField]
    private bool IS_PLAYER_CLEAR = false;
    // 接触時固定する
    [SerializeField]
    [Header("接触時固定する")]
    private bool IS_ADD_KINEMATIC = false;
    // 接触時にエフェクト
    [Header("接触時エフェクト再生")]
    [SerializeField]
    private bool IS_PLAY_EFFECT = false;
    /// <summary>
    /// Played on a hit only when IS_PLAY_EFFECT is set; if it is already playing it is left running
    /// rather than restarted.
    /// </summary>
    [Header("接触時エフェクト")]
    [SerializeField]
    private ParticleSystem playEffect = null;
    // 接触時色変更
    [Header("接触時色を変更する")]
    [SerializeField]
    private bool IS_HIT_CHANGE_COLOR = false;
    // 接触時変更色
    [SerializeField]
    [Header("接触時変更色")]
    private Color CHANGE_COLOR = Color.white;
    // 元の色
    Color defColor;
    /// <summary>
    /// One saved color per changeColorObj2 entry, allocated at each recolor so that index i matches
    /// changeColorObj2[i] when Update restores them.
    /// </summary>
    Color[] defColor2;
    // 色を変更するオブジェクト
    [Header("色変更オブジェクト")]
    [SerializeField]
    private SpriteRenderer changeColorObj = null;
    // 色を変更するオブジェクト
    [SerializeField]
    [Header("色変更オブジェクト")]
    private tk2dSprite[] changeColorObj2 = null;

    // 当たったオブジェクト
    GameObject checkObj = null;
    // 当たった数
    private int hitCnt = 0;
    // 当たったフラグ
    bool isHit = false;
    // 当たったオブジェクトリスト
    List<GameObject> mCheckObjList = new List<GameObject>();
    // 当たり判定X軸
    [SerializeField]
    [Header("有効範囲(X軸判定)")]
    private bool effectiveRangeX = true;
    // 当たり判定Y軸
    [SerializeField]
    [Header("有効範囲(Y軸判定)")]
    private bool effectiveRangeY = true;
    // 当たり判定Z軸
    [SerializeField]
    [Header("有効範囲(Z軸判定)")]
    private bool effectiveRangeZ = true;
    /// <summary>
    /// Zero or less turns the range filter off; above zero, a hit object must lie within this
    /// distance of this object on each enabled axis separately.
    /// </summary>
    [SerializeField]
    [Header("有効範囲(半径)")]
    private float effectiveRange = 0;
    /// <summary>
    /// Set from the player manager's turn number each time AddHitCount accepts a hit, and read back
    /// through GetTurnNo.
    /// </summary>
    private int turnNo = 0;		// 当たり判定を行ったターン

    /// @brief 初期化
    void Start()
    {
        // リストクリア
        mCheckObjList.Clear();
    }

    /// @brief 更新
    void Update()
    {
        // プレイヤー操作出来ないゲームはここで処理抜ける
        if (!Scene_Challenge.IsDuringGame())
        {
            // Outside active play no flag is cleared and no reset runs, so the hit state from the
            // last frame of play is kept as it is.
            return;
        }

        // 1度だけの取得なら何もしない
        if (!IS_ONLY_ONCE_CHECK)
        {
            // ストック毎に判定
            if (IS_ONCE_ONLY_AT_STOCK)
            {
                // With per-stock checking, isHit is cleared only while the player manager reports
                // standby, so an accepted hit blocks further ones until the next standby frame.
                if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStandby())
                {
                    isHit = false;
                    // 常に判定している物体はここでリセット
                    if (!IS_ONLY_ONE_CHECK)
                    {
                        // checkObj is kept when IS_ONLY_ONE_CHECK is set, because the callbacks
                        // compare against it to refuse a second hit from the same object.
                        checkObj = null;
                    }
                }
            }
            else		// 常に判定
            {
                // Cleared every frame, so a contact that persists can be acted on again in later
                // frames whenever a callback accepts it.
                isHit = false;
                // 常に判定している物体はここでリセット
                if (!IS_ONLY_ONE_CHECK)
                {
                    checkObj = null;
                }
            }
        }

        // １ストック毎の接触判定リセットの場合
        if (IS_RESET_ONE_STOCK && SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStandby())
        {
            // 当たっていたなら
            if (IS_HIT_CHANGE_COLOR && isHit)
            {
                // The saved colors exist only if a hit recolored the sprites, so restoring is
                // gated on isHit still being set at this point.
                if (changeColorObj != null)
                {
                    changeColorObj.color = defColor;
                }
                if (changeColorObj2 != null)
                {
                    for (int i = 0; i < changeColorObj2.Length; i++)
                    {
                        // defColor2 was allocated in AddHitCount with the same length as
                        // changeColorObj2, which keeps this index in range.
                        changeColorObj2[i].color = defColor2[i];
                    }
                }
            }

            // リストクリア
            mCheckObjList.Clear();

            // ターン外で落下していないプレイヤーの停止確認
            for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); ++i)
            {
                // Skips the player whose turn it is and any player already dropped; every other
                // piece gets STATE_STOP_CHECK.
                if (i != SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo() && !SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).IsDrop())
                {
                    SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).STATE_STOP_CHECK();
                }
            }

            // Clearing hitCnt here restarts the rank numbering that AddHitCount derives from
            // hitCnt - 1.
            isHit = false;
            checkObj = null;
            hitCnt = 0;

        }
    }

    /// @brief 接触判定
    void OnTriggerEnter(Collider _col)
    {
        // 接触タイミングしたで判定取得が無いならここで処理抜ける
        if (!IS_MOMENT)
        {
            // The Enter callbacks work only in moment mode and the Stay callbacks only outside it,
            // so just one pair is active on a given component.
            return;
        }

        // １個のみ判定する場合 (true時は当たる度に照らし合わせる必要がある)
        if (IS_ONLY_ONE_CHECK && checkObj == _col.gameObject)
        {
            // Refuses the object remembered in checkObj; with IS_ONLY_ONE_CHECK set, Update keeps
            // it, so the same object cannot hit twice in a row.
            return;
        }

        // プレイヤー確認
        if (IS_PLAYER_CHECK && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject) != null)
        {
            // A CHECK_PLAYER_NO of -1 accepts any player's piece; any other value accepts only the
            // piece whose GetPlayerNo matches.
            if (CHECK_PLAYER_NO == -1 || CHECK_PLAYER_NO == SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).GetPlayerNo())
            {
                // 今のターンだけ判定する場合
                if (IS_CHECK_NOW_TURN && SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo() != SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).GetPlayerNo())
                {
                    // ここで何もさせない
                }
                else
                {
                    // ヒットカウント
                    AddHitCount(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).gameObject);
                    // Returning here keeps a counted player contact out of the tag check below; a
                    // player refused by the turn test falls through to that check instead.
                    return;
                }
            }
        }
        // オブジェクト確認 or ターゲット確認
        if (IS_OBJ_CHECK && Challenge_Data.CheckTagObject(_col.gameObject) || IS_TARGET_CHECK && Challenge_Data.CheckTagTarget(_col.gameObject))
        {
            // ヒットカウント
            AddHitCount(_col.gameObject);
        }
    }
    /// @brief 接触判定
    void OnCollisionEnter(Collision _col)
    {
        // 接触タイミングしたで判定取得が無いならここで処理抜ける
        if (!IS_MOMENT)
        {
            return;
        }

        // １個のみ判定する場合 (true時は当たる度に照らし合わせる必要がある)
        if (IS_ONLY_ONE_CHECK && checkObj == _col.gameObject)
        {
            return;
        }

        // プレイヤー確認
        if (IS_PLAYER_CHECK && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject) != null)
        {
            // There is no turn filter and no return on this path, so the tag check below also runs
            // for a player contact.
            if (CHECK_PLAYER_NO == -1 || CHECK_PLAYER_NO == SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).GetPlayerNo())
            {
                // ヒットカウント
                AddHitCount(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).gameObject);
            }
        }
        // オブジェクト確認 or ターゲット確認
        if (IS_OBJ_CHECK && Challenge_Data.CheckTagObject(_col.gameObject) || IS_TARGET_CHECK && Challenge_Data.CheckTagTarget(_col.gameObject))
        {
            // ヒットカウント
            AddHitCount(_col.gameObject);
        }
    }
    /// @brief 接触判定
    void OnTriggerStay(Collider _col)
    {
        // 接触タイミングしたなら判定しない
        if (IS_MOMENT)
        {
            return;
        }

        // １個のみ判定する場合 (true時は当たる度に照らし合わせる必要がある)
        if (IS_ONLY_ONE_CHECK && checkObj == _col.gameObject)
        {
            return;
        }

        // プレイヤー確認
        if (IS_PLAYER_CHECK && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject) != null)
        {
            // In stay mode a player counts only once its piece reports IsStop, so a piece that
            // slides through without stopping is never counted.
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).IsStop())
            {
                if (CHECK_PLAYER_NO == -1 || CHECK_PLAYER_NO == SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).GetPlayerNo())
                {
                    // ヒットカウント
                    AddHitCount(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).gameObject);
                }
            }
        }
        // オブジェクト確認 or ターゲット確認
        if (IS_OBJ_CHECK && Challenge_Data.CheckTagObject(_col.gameObject) || IS_TARGET_CHECK && Challenge_Data.CheckTagTarget(_col.gameObject))
        {
            // 当たったオブジェクトが停止中なら反応する
            if (SingletonCustom<Challenge_StageManager>.Instance.GetObj(_col.gameObject) != null)
            {
                // Tagged objects count in stay mode only if the stage manager tracks them and
                // reports them stopped; untracked objects are ignored.
                if (SingletonCustom<Challenge_StageManager>.Instance.GetObj(_col.gameObject).IsStop())
                {
                    // ヒットカウント
                    AddHitCount(_col.gameObject);
                }
            }
        }
    }

    /// @brief 接触判定
    void OnCollisionStay(Collision _col)
    {
        // 接触タイミングしたなら判定しない
        if (IS_MOMENT)
        {
            return;
        }

        // １個のみ判定する場合 (true時は当たる度に照らし合わせる必要がある)
        if (IS_ONLY_ONE_CHECK && checkObj == _col.gameObject)
        {
            return;
        }

        // プレイヤー確認
        if (IS_PLAYER_CHECK && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject) != null)
        {
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).IsStop())
            {
                if (CHECK_PLAYER_NO == -1 || CHECK_PLAYER_NO == SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).GetPlayerNo())
                {
                    // ヒットカウント
                    AddHitCount(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).gameObject);
                    // As in the trigger path, a counted player skips the tag check; here the
                    // player filter also requires IsStop.
                    return;
                }
            }
        }
        // オブジェクト確認 or ターゲット確認
        if (IS_OBJ_CHECK && Challenge_Data.CheckTagObject(_col.gameObject) || IS_TARGET_CHECK && Challenge_Data.CheckTagTarget(_col.gameObject))
        {
            // 当たったオブジェクトが停止中なら反応する
            if (SingletonCustom<Challenge_StageManager>.Instance.GetObj(_col.gameObject) != null)
            {
                if (SingletonCustom<Challenge_StageManager>.Instance.GetObj(_col.gameObject).IsStop())
                {
                    // ヒットカウント
                    AddHitCount(_col.gameObject);
                }
            }
        }
    }


    /// @brief ヒットカウント
    void AddHitCount(GameObject _obj)
    {
        // 対象リストの確認
        if (IS_NO_DUPLICATION)
        {
            // Linear search by reference over the objects recorded since the last per-stock reset.
            for (int i = 0; i < mCheckObjList.Count; ++i)
            {
                if (mCheckObjList[i] == _obj)
                {
                    return;
                }
            }
        }

        // 有効範囲判定
        // 各軸の範囲に入ってなかったら処理抜ける
        if (effectiveRange > 0)
        {
            // Each axis is tested on its own. For example, effectiveRange 1 with offsets of x 0.8
            // and z 0.9 passes, although the straight-line distance is about 1.2. A disabled axis
            // is not tested at all.
            if (effectiveRangeX)
            {
                if (Mathf.Abs(transform.position.x - _obj.transform.position.x) > effectiveRange)
                {
                    return;
                }
            }
            if (effectiveRangeY)
            {
                if (Mathf.Abs(transform.position.y - _obj.transform.position.y) > effectiveRange)
                {
                    return;
                }
            }
            if (effectiveRangeZ)
            {
                if (Mathf.Abs(transform.position.z - _obj.transform.position.z) > effectiveRange)
                {
                    return;
                }
            }
        }

        // 接触フラグが立ってないなら
        if (isHit == false)
        {
            // 接触NGならゲームオーバーにする
            if (IS_CONTACT_NG)
            {
                Debug.Log("失敗");
                // Marks the attempt as failed on the stage manager; the remaining hit effects
                // below still run afterwards.
                SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
            }

            // 接触フラグを立てる
            Debug.Log("_obj = " + _obj.name);
            isHit = true;
            // Remembered so that the callbacks can refuse this same object when IS_ONLY_ONE_CHECK
            // is set.
            checkObj = _obj;

            // リストに登録
            mCheckObjList.Add(_obj);

            // 当たった数
            ++hitCnt;

            // Deactivating this object also stops its Update and physics callbacks, so no reset or
            // color restore happens here until it is reactivated.
            if (IS_HIT_INVISIBLE)
            {
                // 非表示
                this.gameObject.SetActive(false);
            }
            // The current colors are saved right before they are overwritten, so the per-stock
            // restore in Update returns the sprites to how they looked before this hit.
            if (IS_HIT_CHANGE_COLOR)
            {
                if (changeColorObj != null)
                {
                    // 元の色
                    defColor = changeColorObj.color;
                    // 色を変更
                    changeColorObj.color = CHANGE_COLOR;
                }
                if (changeColorObj2 != null && changeColorObj2.Length > 0)
                {
                    // 元の色
                    defColor2 = new Color[changeColorObj2.Length];
                    // 色を変更
                    for (int i = 0; i < changeColorObj2.Length; i++)
                    {
                        defColor2[i] = changeColorObj2[i].color;
                        changeColorObj2[i].color = CHANGE_COLOR;
                    }
                }
            }
            if (IS_PLAYER_CLEAR)
            {
                // The rank index is hitCnt - 1, so the first accepted hit after a reset gives rank
                // 0 and the second gives rank 1. With player checking, the piece that hit is
                // cleared; otherwise the piece numbered CHECK_PLAYER_NO is cleared, whatever
                // object hit.
                if (IS_PLAYER_CHECK)
                {
                    // 当たったプレイヤーをクリア
                    SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(hitCnt - 1, SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_obj).GetPlayerNo());
                    SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_obj).STATE_CLEAR();
                }
                else
                {
                    // 判定プレイヤー番号のプレイヤーをクリア
                    SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(hitCnt - 1, SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(CHECK_PLAYER_NO).GetPlayerNo());
                    SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(CHECK_PLAYER_NO).STATE_CLEAR();
                }
            }
            if (IS_CHANGE_DROP)
            {
                // In the non-player branch the hit object is looked up through the stage manager,
                // so it is expected to be a stage object that the manager tracks.
                if (IS_PLAYER_CHECK)
                {
                    // 落下状態に変更
                    SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_obj).STATE_DROP();
                }
                else
                {
                    // 落下状態に変更
                    SingletonCustom<Challenge_StageManager>.Instance.GetObj(_obj).STATE_DROP();
                }

            }
            if (IS_ADD_KINEMATIC && _obj.GetComponent<Rigidbody>() != null)
            {
                // 固定する
                _obj.GetComponent<Rigidbody>().isKinematic = true;
            }
            if (IS_PLAY_EFFECT && playEffect != null)
            {
                // Skips Play while the effect is running, so repeated hits do not restart it.
                if (!playEffect.isPlaying)
                {
                    playEffect.Play();
                }
            }

            // このオブジェクトの当たり判定を行ったターンを記録しておく
            turnNo = SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo();

        }
    }
    /// @brief ヒットカウントを減らす
    void ReduceHitCount()
    {
        isHit = false;
        checkObj = null;
        --hitCnt;
    }

    /// @brief 当たった数を返す
    public int GetHitCnt()
    {
        return hitCnt;
    }

    /// @brief 当たり判定をリセット
    public void GetResetHitData()
    {
        // Leaves mCheckObjList and any changed colors as they are; only the per-stock reset in
        // Update clears those.
        isHit = false;
        checkObj = null;
        hitCnt = 0;
    }

    /// @brief 当たり判定をした時のターン番号を取得する
    public int GetTurnNo()
    {
        return turnNo;
    }

    // 選択範囲描画(デバック)
    void OnDrawGizmos()
    {
        if (effectiveRange > 0)
        {
            // Drawn only when the range filter is on, using effectiveRange as the radius.
            Gizmos.DrawWireSphere(transform.position, effectiveRange);
        }
    }

}
