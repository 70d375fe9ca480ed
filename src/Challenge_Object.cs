/*
 * Tracks whether a piece is in standby, moving (stop-check), at rest or dropped, and reports this
 * to stage logic through the Is methods. In stop-check, the piece comes to rest once its linear
 * speed is at most 0.1 and its angular speed at most 0.05. It also comes to rest when it has no
 * rigidbody, is kinematic or is forced. At rest, it returns to stop-check when either speed
 * exceeds 0.1. Touching a GoalCheck trigger drops it, which can fail the stage or play a death
 * effect. The forced-stop flag is set by the time limit or DirectStop and is cleared only while
 * the player's eraser is in standby.
 */
using UnityEngine;

public class Challenge_Object : StateBaseClass {

    bool mStopFlg;

    bool mDropFlg;
    public bool DROP_NG_FLG = false;
    public bool DEATH_EFFECT_FLG = false;
    public ParticleSystem mDeathEffect;

    [SerializeField]
    ParticleSystem mCrashWaveEffect;

    [SerializeField]
    bool FALL_NG_FLG = false;
    /// <summary>
    /// This is the rest threshold on speed. Angular speed must be at most half of it, 0.05, to
    /// settle, but must exceed the full 0.1 to start moving again.
    /// </summary>
    float STOP_SPEED = 0.1f;
    [SerializeField]
    Vector3 FALL_CHECK_ROT = new Vector3(45, 360, 45);

    [SerializeField]
    [Header("時間停止制限")]
    float STOP_TIME_LIMIT = -1;
    float mDirectStopTime;
    bool mDirectStopFlg = false;

    [SerializeField]
    bool wakeUpAllTime;

    public override void Init()
    {
        base.Init();
        STATE_STOP_CHECK();

        // A negative limit becomes 10 seconds. A limit of 0 keeps the timer off, since
        // StateStopCheck counts only while the limit is above 0.
        if (STOP_TIME_LIMIT < 0) STOP_TIME_LIMIT = 10;
    }

    // ＊モード初期化
    public void STATE_STANDBY()
    {
        SetState(StateStandbyInit, StateStandby);
    }
    void StateStandbyInit()
    {
        Debug.Log("Standby");
    }
    void StateStandby()
    {

    }
    public bool IsStandby()
    {
        return IsState(StateStandby);
    }

    public void STATE_STOP_CHECK()
    {
        SetState(StateStopCheck, true);
    }
    void StateStopCheck()
    {
        // Time accumulates only while the eraser is out of standby. After STOP_TIME_LIMIT seconds,
        // e.g. 10, the piece is forced to rest even if it is still moving.
        if(STOP_TIME_LIMIT>0 && !SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStandby())
        {
            mDirectStopTime += Time.deltaTime;
            if(mDirectStopTime>=STOP_TIME_LIMIT)
            {
                Debug.Log("mDirectStopFlg = true; : " + mDirectStopTime);
                mDirectStopFlg = true;
            }
        }

        // With no rigidbody there is nothing to measure, so the piece counts as at rest at once.
        if (gameObject.rigidbody == null)
        {
            SetState(StateStopInit, StateStop);
        }
        else if ((CalcManager.Length(CalcManager.mVector3Zero, gameObject.rigidbody.velocity) <= STOP_SPEED
            && CalcManager.Length(CalcManager.mVector3Zero, gameObject.rigidbody.angularVelocity) <= (STOP_SPEED * 0.5f))
            || mDirectStopFlg || gameObject.rigidbody.isKinematic)
        {
            mDirectStopTime = 0;
            SetState(StateStopInit, StateStop);
        }

        if(FALL_NG_FLG && IsFall())
        {
            Debug.Log("転倒NGオブジェクトが転倒 : " + gameObject.name);
            SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
        }
    }
    public bool IsStopCheck()
    {
        return IsState(StateStopCheck);
    }
    void StateStopInit()
    {
        mStopFlg = true;
    }
    void StateStop()
    {
        if(gameObject.rigidbody != null)
        {
            if (CalcManager.Length(CalcManager.mVector3Zero, gameObject.rigidbody.velocity) > STOP_SPEED
            || CalcManager.Length(CalcManager.mVector3Zero, gameObject.rigidbody.angularVelocity) > STOP_SPEED)
            {
                // A forced or kinematic piece stays at rest even while it moves.
                if (!mDirectStopFlg && !gameObject.rigidbody.isKinematic)
                {
                    SetState(StateStopCheck, true);
                }
            }
        
            if(wakeUpAllTime && gameObject.rigidbody.IsSleeping())
            {
                gameObject.rigidbody.WakeUp();
            }

            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStandby())
            {
                mDirectStopFlg = false;
            }
        }
    }
    public bool IsStop()
    {
        return IsState(StateStop);
    }

    void OnCollisionEnter(Collision col)
    {
        if (mCrashWaveEffect != null && !mCrashWaveEffect.isPlaying)
        {
            mCrashWaveEffect.transform.position = col.contacts[0].point;
            mCrashWaveEffect.Play();
            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.ERASER_HIT, false);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Field")
        {
            return;
        }

        if (col.gameObject.tag == "GoalCheck")
        {
            // Only the first GoalCheck contact in a standby, stop-check or rest state drops the
            // piece, so Drop and the effects run once.
            if (IsStopCheck() || IsStop() || IsStandby())
            {
                if (!IsDrop())
                {
                    SetState(StateDropInit, StateDrop);
                    Drop();

                    if (DROP_NG_FLG)
                    {
                        SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
                    }

                    if(DEATH_EFFECT_FLG && mDeathEffect != null)
                    {
                        mDeathEffect.transform.parent = SingletonCustom<Challenge_PlayerManager>.Instance.transform;
                        mDeathEffect.transform.position = transform.position;
                        mDeathEffect.transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                        mDeathEffect.Play();
                    }
                }
            }
        }
    }

    public virtual void Drop()
    {
    }

    public void STATE_DROP()
    {
        SetState(StateDropInit, StateDrop);
    }
    void StateDropInit()
    {
    }
    void StateDrop()
    {
    }
    public bool IsDrop()
    {
        return IsState(StateDrop);
    }

    public void DirectStop()
    {
        mDirectStopFlg = true;
        SetState(StateStopInit, StateStop);
    }

    /// <summary>
    /// A piece has fallen when its x or z rotation lies between the limit and 360 minus the limit;
    /// with the default 45, a rotation of 90 counts as fallen and 10 or 350 do not. A dropped piece
    /// also counts as fallen.
    /// </summary>
    public bool IsFall()
    {
        //右に倒れるオブジェクトは回転が負の数になる
        if ((transform.GetNegativeNumberRotation().x >= FALL_CHECK_ROT.x &&
            transform.GetNegativeNumberRotation().x <= 360 - FALL_CHECK_ROT.x) ||
            (transform.GetNegativeNumberRotation().z >= FALL_CHECK_ROT.z &&
            transform.GetNegativeNumberRotation().z <= 360 - FALL_CHECK_ROT.z) ||
            IsDrop()
            )
        {   
            return true;
        }
        else
        {
            return false;
        }
    }
}
