/*
 * Runs the enemy erasers' turn in party mode, one enemy at a time, and flags a failure if a player
 * falls off during that turn. Once players have stopped, Update launches the current enemy toward
 * a random player eraser, then ends the turn in Challenge_StageManager and moves to the next enemy
 * that has not dropped. The CalcManager static fields are used as scratch space inside each shot.
 * PartyMode_Stage reads IsAllEnemyDestroy to decide an ENEMY_DROP clear.
 */
using UnityEngine;

public class PartyMode_EnemyManager : SingletonCustom<PartyMode_EnemyManager>
{
    [SerializeField] [HeaderAttribute("回転威力調整")] private bool ROT_ADJUST;
    [HeaderAttribute("条件付き移動開始")]
    [SerializeField] private bool MOVE_CONDITIONS;

    /// <summary>
    /// Maximum aim error in degrees. Awake turns it into radians, so 5 gives about 0.087.
    /// </summary>
    [SerializeField] private float ENEMY_ERROR = 5.0f;
    [SerializeField] Challenge_Enemy[] mEnemy;
    private int mEnemyMoveNo;
    private float ENEMY_DIR_TILT;
    private bool mShotFlg;
    private bool mFreezeFlg;
    /// <summary>
    /// Starts true and becomes false only in OnTriggerEnter, so with MOVE_CONDITIONS on, enemies
    /// stay still until a player first touches this trigger.
    /// </summary>
    private bool isMoveConditions = true;
    void Awake()
    {
        ENEMY_DIR_TILT = Mathf.PI / 180.0f * ENEMY_ERROR;
        for (int i = 0; i < mEnemy.Length; i++)
        {
            mEnemy[i].STATE_STOP_CHECK();
        }
        mEnemyMoveNo = 0;
    }

    void Update()
    {
        // Nothing runs before the game starts or after a clear, a failure or a one-time failure.
        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) return;

        // While frozen, the enemy turn is ended at once on every frame.
        if (mFreezeFlg)
        {
            SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg(true);
            mShotFlg = false;
        }
        else
        {
            // An enemy turn runs only on an enemy stage, with all players and enemies at rest,
            // until the enemy stop flag is set.
            if (SingletonCustom<Challenge_StageManager>.Instance.IsEnemy() &&
                SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop(-1, true) &&
                IsAllEnemyStop() &&
                !SingletonCustom<Challenge_StageManager>.Instance.IsEnemyStop())
            {
                if (!mShotFlg)
                {
                    // When movement is still held back, no velocity is applied, but the flags
                    // below are set anyway, so the turn passes without a shot.
                    if (!(MOVE_CONDITIONS && isMoveConditions))
                    {
                        // Speed is shoot power divided by 17, so a power of 34 gives 2 along the
                        // line to the target.
                        CalcManager.mCalcFloat = mEnemy[mEnemyMoveNo].GetShootPower() / 17.0f;
                        CalcManager.mCalcVector3 =
                        Vector3.Normalize(SingletonCustom<Challenge_PlayerManager>.Instance.GetRandomEraser().transform.position -
                        mEnemy[mEnemyMoveNo].transform.position) * CalcManager.mCalcFloat;

                        // The copy is needed because both the rotated x and the rotated z must
                        // read the unrotated vector.
                        Vector3 shootDir = CalcManager.mCalcVector3;
                        CalcManager.mCalcFloat = Random.Range(-ENEMY_DIR_TILT, ENEMY_DIR_TILT);
                        // This is a 2D rotation in the XZ plane by a random angle within
                        // ±ENEMY_DIR_TILT.
                        shootDir.x = CalcManager.mCalcVector3.x * Mathf.Cos(CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin(CalcManager.mCalcFloat);
                        shootDir.z = CalcManager.mCalcVector3.x * Mathf.Sin(CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos(CalcManager.mCalcFloat);
                        shootDir.y = 0.0f;
                        mEnemy[mEnemyMoveNo].rigidbody.velocity = shootDir;
                        // The spin about y is the launch speed times -4: a speed of 2 gives -8,
                        // scaled again by rot power when ROT_ADJUST is on.
                        CalcManager.mCalcVector3.y = CalcManager.Length(CalcManager.mVector3Zero, shootDir);
                        CalcManager.mCalcVector3.x = 0.0f;
                        CalcManager.mCalcVector3.z = 0.0f;
                        if (ROT_ADJUST) CalcManager.mCalcVector3.y *= mEnemy[mEnemyMoveNo].GetRotPower();
                        mEnemy[mEnemyMoveNo].rigidbody.angularVelocity = CalcManager.mCalcVector3 * -4.0f;
                    }

                    mEnemy[mEnemyMoveNo].STATE_STOP_CHECK();
                    mShotFlg = true;
                }

                if(mEnemy[mEnemyMoveNo].IsStop() ||
                    mEnemy[mEnemyMoveNo].IsDrop())
                {
                    SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg(true);
                    mShotFlg = false;
                    // Without this check, the loop would never end once every enemy has dropped.
                    // For example, with 3 enemies at index 2 and enemy 0 dropped, the loop lands
                    // on 1.
                    if (!IsAllEnemyDestroy())
                    {
                        do
                        {
                            mEnemyMoveNo = (mEnemyMoveNo + 1) % mEnemy.Length;
                        }
                        while (mEnemy[mEnemyMoveNo].IsDrop());
                    }
                }
            }
        }

        // If a player falls during the enemy turn, it is a one-time failure.
        if (!SingletonCustom<Challenge_StageManager>.Instance.IsEnemyStop() &&
            SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerDrop())
        {
            Debug.Log("失敗");
            SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
        }
    }

    /// <summary>
    /// Returns true for an empty array.
    /// </summary>
    public bool IsAllEnemyDestroy()
    {
        for (int i = 0; i < mEnemy.Length; i++)
        {
            if (!mEnemy[i].IsDrop()) return false;
        }
        return true;
    }

    /// <summary>
    /// An enemy that has dropped counts as stopped.
    /// </summary>
    public bool IsAllEnemyStop()
    {
        for (int i = 0; i < mEnemy.Length; i++)
        {
            if (!mEnemy[i].IsStop() && !mEnemy[i].IsDrop()) return false;
        }
        return true;
    }

    public void SetFreezeFlg(bool _flg)
    {
        mFreezeFlg = _flg;
    }

    public void OnTriggerEnter(Collider _col)
    {
        if (_col.tag == Challenge_Data.TAG_PLAYER)
        {
            isMoveConditions = false;
        }
    }
}
