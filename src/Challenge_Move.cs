/*
 * Moves an object after a start delay, using the first mode that applies: a one-time launch at
 * MOVE_SPEED, a cosine swing around the start position, a timed wait before snapping back to the
 * start, or a steady velocity while within EFFECTIVE_RANGE of the start. Each frame the rigidbody
 * is first frozen and Update returns if a collision happened with CONTACT_STOP on, if the game has
 * not started, or if the stage is failed or cleared. mTime only grows on frames that get past
 * those checks, so the start delay and the swing phase pause along with them.
 */
using UnityEngine;

public class Challenge_Move : MonoBehaviour {
    [SerializeField]
    private Vector3 MOVE_SPEED; //移動のスピード
    [SerializeField]
    private bool ROOP;          //元の位置に戻るかどうか
    [SerializeField]
    private Vector3 ROOP_POS;   //戻る位置
    /// <summary>
    /// Set when the object passes the return distance. While it is true, Update only counts down
    /// roopDelay and then puts the object back at mDefPos.
    /// </summary>
    private bool isRoop;

    //戻る毎の間隔
    [SerializeField]
    private float ROOP_DELAY;
    private float roopDelay;

    //オブジェクトの移動
    [SerializeField]
    private bool GET_TO;
    [SerializeField]
    private Vector3 GET_TO_RANGE;

    //弾丸みたいに動かす
    [SerializeField]
    private bool SHOT;
    /// <summary>
    /// Limits the launch to a single velocity assignment, after which the rigidbody keeps whatever
    /// velocity physics gives it.
    /// </summary>
    private bool mShotFlg;

    //初期位置
    private Vector3 mDefPos;

    //スタート
    [SerializeField]
    private float START_DERAY;
    private float mTime;

    [SerializeField]
    private bool START_WAIT;

    [SerializeField]
    private bool IS_RIGIDBODY;

    [Header("接触時停止")]
    [SerializeField]
    private bool CONTACT_STOP;
    /// <summary>
    /// Set by any collision and never cleared here, so with CONTACT_STOP the object stays frozen
    /// after its first hit.
    /// </summary>
    private bool isContact;

    [SerializeField]
    private float SPEED_ACCEL = -1;

    [Header("終了時停止")]
    [SerializeField]
    private bool END_STOP = true;

    [Header("移動できる範囲")]
    [SerializeField]
    private float EFFECTIVE_RANGE = 20;//移動できる範囲

    void Start() {
        // The start position is the reference for the range check, the swing offset and the return
        // snap.
        mDefPos = this.transform.position;

        if (this.rigidbody != null)
        {
            this.rigidbody.centerOfMass = Vector3.zero;
        }

        mTime = 0.0f;
    }

	void Update () {
        if (isContact && CONTACT_STOP)
        {
            if (this.rigidbody != null)
            {
                this.rigidbody.velocity = CalcManager.mVector3Zero;
            }
            return;
        }

        if ((START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()) || 
            (END_STOP && SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed()) || 
            (END_STOP && SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()) ||
            (END_STOP && SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()))
        {
            if (this.rigidbody != null)
            {
                this.rigidbody.velocity = CalcManager.mVector3Zero;
            }
            return;
        }

        mTime += Time.deltaTime;

        // The delay is compared with accumulated time rather than counted down, so TIME() can give
        // the seconds since movement began.
        if (mTime < START_DERAY)
        {
            return;
        }

        //画面外に向かって発射
        if (SHOT)
        {
            if (!mShotFlg)
            {
                this.rigidbody.velocity = MOVE_SPEED;
                mShotFlg = true;
            }
        }
        //動いているのが固定の場合
        else if (GET_TO)
        {
            //設定した範囲に移動
            CalcManager.mCalcVector3.x = Mathf.Cos(MOVE_SPEED.x * TIME()) * GET_TO_RANGE.x;
            // Each axis swings on its own. For example, with MOVE_SPEED.x of 2 and GET_TO_RANGE.x
            // of 3, the x offset is 3 at 0 s past the delay, 0 at about 0.785 s and -3 at about
            // 1.571 s.
            CalcManager.mCalcVector3.y = Mathf.Cos(MOVE_SPEED.y * TIME()) * GET_TO_RANGE.y;
            CalcManager.mCalcVector3.z = Mathf.Cos(MOVE_SPEED.z * TIME()) * GET_TO_RANGE.z;
            if (IS_RIGIDBODY)
            {
                // In rigidbody mode the cosine value is used as a velocity rather than an offset,
                // so the position follows the integral of the curve instead of the curve itself.
                this.rigidbody.velocity = CalcManager.mCalcVector3;
            }
            else
            {
                this.transform.position = mDefPos + CalcManager.mCalcVector3;
            }
        }
        //戻って移動を行うとき
        else if (isRoop)
        {
            // No velocity is set by this script during the wait. After ROOP_DELAY seconds the
            // object is put back at the start, and the steady-move branch resumes on the next
            // frame.
            roopDelay -= Time.deltaTime;
            if(roopDelay <= 0)
            {
                isRoop = false;
                this.transform.position = mDefPos;
            }
        }
        else
        {  
            //移動できる範囲の計算
            if (CalcManager.Length(this.transform.position, mDefPos) < EFFECTIVE_RANGE)
            {
                //移動
                this.rigidbody.velocity = MOVE_SPEED;

                //見えないところに行ったら戻る
                if (ROOP &&
                    Vector3.Distance(mDefPos, this.transform.position) >= Vector3.Distance(mDefPos, mDefPos + ROOP_POS))
                {
                    // The return distance is the length of ROOP_POS, not a point to reach. For
                    // example, ROOP_POS (0,0,10) triggers the return once the object is 10 units
                    // from its start in any direction.
                    isRoop = true;
                    roopDelay = ROOP_DELAY;
                }
            }
            else
            {
                // Outside EFFECTIVE_RANGE the object is stopped where it is rather than sent back.
                this.rigidbody.velocity = CalcManager.mVector3Zero;
            }
        }

        //速度に割合を設定できる
        if (SPEED_ACCEL > 0)
        {
            MOVE_SPEED *= SPEED_ACCEL;
        }
    }

    private float TIME()
    {   
        // Seconds since movement began, used as the swing phase, so the swing starts at cos(0) =
        // 1, which is the full range offset.
        return mTime - START_DERAY;
    }

    void OnCollisionEnter()
    {
        isContact = true;
    }
}
