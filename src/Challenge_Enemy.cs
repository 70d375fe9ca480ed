/*
 * Models an eraser piece as a state machine on StateBaseClass, with standby, stop-check, stop,
 * drop and turn-change states. STATE_STOP_CHECK is entered after a shot and waits until linear and
 * angular speed are both within STOP_SPEED, or a time limit forces the stop, then moves to the
 * stop state. Movement above STOP_SPEED there returns the piece to stop-check unless the stop was
 * forced. Touching a GoalCheck trigger in standby, stop-check or stop drops the piece and plays
 * the death effect and sound. IsStopDecision and IsDropDecision also require 0.25 seconds in their
 * state.
 */
using UnityEngine;

public class Challenge_Enemy : StateBaseClass {
    Vector3 mDefPos;
    Quaternion mDefRot;

    [SerializeField]
    private float SHOOT_POWER = 150.0f;//消しゴムを打つ力
    [SerializeField]
    private float ROT_POWER = 50.0f;
    GameObject[] mCreateAnchor;
    int mCreateNum;
    public ParticleSystem mCrashWaveEffect;
	public ParticleSystem mDeathEffect;

    /// <summary>
    /// Compared with the magnitude of both velocity and angular velocity; each must be at or below
    /// it for the piece to count as still.
    /// </summary>
    float STOP_SPEED = 0.05f;   //止まった判定の速度
    float STOP_POS_Y = 3.0f;    //落ちる判定
    /// <summary>
    /// After 6 seconds in stop-check the piece is treated as stopped even if it is still moving.
    /// </summary>
    float STOP_TIME_LIMIT = 6.0f;   //何秒で止まったと判定を取るか

    float DROP_INTERVAL = 2.0f; //何秒すると敵再スタートが切られるか

    float STANDBY_DERAY = 1.0f;  //出現してから操作されるまで
    float APPER_TIME = 0.3f;     //出現秒数
	
	bool mDeathFlg;
	bool mStopFlg;
	bool mChangeTurnFlg;
	public ParticleSystem mAfterEffect;
	public ParticleSystem mTurnEffect;
	public ParticleSystem mBossEffect;
	
	Vector3 mDefScale;
	
	int mPlayerNo;
	Color[] mPlayerColor = new Color[4];

    bool mEraserResetFlg;   //消しゴムを作る前に壁に刺さった消しゴムを排除する

    bool SE_FLG;

    float mStopTime;    //止まった時間の計測
    float mDropTime;    //落ちた時間の計測

	bool mDirectStopFlg;	//強制的に止める
    float mDirectStopTime;	//止まっている時間

    public override void Init()
    {
        mDefPos = transform.position;
        mDefRot = transform.rotation;
		mDeathFlg = false;
		mStopFlg = false;
		mChangeTurnFlg = false;
        mEraserResetFlg = false;

        // Parented to the player manager so the effects keep their own world position while this
        // piece moves; DestroyEffect removes them explicitly.
        mCrashWaveEffect.transform.parent = SingletonCustom<Challenge_PlayerManager>.Instance.transform;
        mDeathEffect.transform.parent = SingletonCustom<Challenge_PlayerManager>.Instance.transform;
        mDefScale = gameObject.transform.localScale;

        gameObject.rigidbody.velocity = Vector3.zero;

        mPlayerColor[0] = new Color(        0,  255,    0);
        mPlayerColor[1] = new Color(      255,    0,    0);
        mPlayerColor[2] = new Color(        0,   33,  255);
        mPlayerColor[3] = new Color(      255,  227,    0);

		mDirectStopFlg = false;
    }

    public void STATE_STANDBY(float _waitTime = 0.0f) {
        SetState(StateStandbyInit, StateStandby, false);
        mIntervalTime = _waitTime;
		mDeathFlg = false;
		mStopFlg = false;
		mChangeTurnFlg = false;
    }

    private void StateStandbyInit() {
        Debug.Log("Standby : " + mPlayerNo);
    }
	
    private void StateStandby() {
		// In single mode only player 0's piece shows the turn effect, otherwise every standby
		// piece does; it is started only when not already playing, so calling every frame does not
		// restart it.
		if(PlayerPrefs.GetInt("SINGLE_MODE_FLG") == 1){
			if (mPlayerNo == 0) {
				if(!mTurnEffect.isPlaying) {
					mTurnEffect.gameObject.SetActive(true);
					mTurnEffect.Play ();
				}
			}
		}else{
			if(!mTurnEffect.isPlaying) {
				mTurnEffect.gameObject.SetActive(true);
				mTurnEffect.Play ();
			}
		}
    }

    public bool IsStandby() {
        return IsState(StateStandby);
    }

    public void STATE_STOP_CHECK() {
		// Resetting the timer and the forced flag gives every shot a fresh time limit.
		mDirectStopTime = 0.0f;
		mDirectStopFlg = false;
        SetState(StateStopCheck, true);
    }

    private void StateStopCheck() {
		//止まっている間の時間加算
		mDirectStopTime += Time.deltaTime;
		//強制的に止める
		if(mDirectStopTime >= STOP_TIME_LIMIT){
			mDirectStopFlg = true;
		}
		//ブロックの設定された秒数で強制的に止める
		if (SingletonCustom<Challenge_StageManager> .Instance.GetStopTimeLimit() > 0
		    && mDirectStopTime >= SingletonCustom<Challenge_StageManager> .Instance.GetStopTimeLimit()) {
			// A positive stage limit can force the stop sooner; a limit of 3 forces it at 3
			// seconds instead of 6, while zero or below leaves only the default.
			mDirectStopFlg = true;
		}

		// Still means both speeds at or below 0.05, or a forced stop; a piece already dropping is
		// never moved into stop.
		if (CalcManager.Length (CalcManager.mVector3Zero, gameObject.rigidbody.velocity) <= STOP_SPEED
		    && CalcManager.Length(CalcManager.mVector3Zero, gameObject.rigidbody.angularVelocity) <= STOP_SPEED
		    || mDirectStopFlg) {
			mAfterEffect.Stop();
			if (!IsDrop()) {
                mStopTime = 0.0f;
                SetState(StateStopInit, StateStop, false);
            }
        }else{
			if(!mAfterEffect.isPlaying){
				mAfterEffect.Play ();
				mAfterEffect.loop = true;
			}
			// The trail's emission follows speed: 4 units per second gives a rate of 8.
			mAfterEffect.emissionRate = CalcManager.Length(CalcManager.mVector3Zero, gameObject.rigidbody.velocity) * 2.0f;
		}
    }

	public bool IsStopCheck(){
		return IsState(StateStopCheck);
	}
	
    void StateStopInit() {
		// mStopFlg stays true until Init or STATE_STANDBY clears it.
		mStopFlg = true;
    }

    void StateStop() {
        mStopTime += Time.deltaTime;
		// Goes back through SetState directly rather than STATE_STOP_CHECK, so the forced-stop
		// timer keeps counting; a forced stop never goes back.
		if (CalcManager.Length (CalcManager.mVector3Zero, gameObject.rigidbody.velocity) > STOP_SPEED 
		    || CalcManager.Length (CalcManager.mVector3Zero, gameObject.rigidbody.angularVelocity) > STOP_SPEED) {
			if(!mDirectStopFlg)
				SetState(StateStopCheck, true);
		}
    }

    public bool IsStop() {
        return IsState(StateStop);
    }

    /// <summary>
    /// 消しゴムが停止したのを判定する
    /// </summary>
    /// <returns></returns>
    public bool IsStopDecision() {
        // mStopTime is reset on entering stop, so a pause shorter than 0.25 seconds is not taken
        // as the final stop.
        return IsState(StateStop) && mStopTime >= 0.25f;
    }

    void StateDeathInit() {
		mDeathFlg = true;
        Debug.Log("My Death");

    }
    
    void StateDeath() {
    }

    public bool IsDeath() {
        return mDeathFlg;
    }

    void StateChangeTurnInit() {
		mChangeTurnFlg = true;
        Debug.Log("My ChangeTurn");
    }

    void StateChangeTurn() {
    }

    public bool IsChangeTurn() {
        return mChangeTurnFlg;
    }

    public void STATE_CHANGE_TURN() {
        SetState(StateChangeTurnInit, StateChangeTurn, false);
    }

    void StateDropInit() {
        Debug.Log("Drop : " + gameObject.name);
    }

    void StateDrop() {
        mDropTime += Time.deltaTime;
    }

    public bool IsDropDecision() {
        // Same 0.25-second settle; mDropTime is reset by STATE_DROP and by the GoalCheck handlers.
        return IsState(StateDrop) && mDropTime >= 0.25f;
    }

    public bool IsDrop() {
        return IsState(StateDrop);
    }

    public void STATE_DROP() {
        mIntervalTime = DROP_INTERVAL;
        mDropTime = 0.0f;
        SetState(StateDropInit, StateDrop, false);
    }

    void ResetPuck() {
		mDirectStopFlg = false;
        // Cycles through the spawn anchors: with three anchors the index goes 0, 1, 2, 0;
        // SetCreateAnchor must have supplied at least one anchor first.
        mCreateNum = (mCreateNum + 1) % mCreateAnchor.Length;
        transform.position = mCreateAnchor[mCreateNum].transform.position;
        transform.rotation = mCreateAnchor[mCreateNum].transform.rotation;
        gameObject.rigidbody.velocity = Vector3.zero;
        gameObject.rigidbody.angularVelocity = Vector3.zero;
    }

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Field"){
			return;
		}
		if (col.gameObject.tag == "GoalCheck") 
		{
			// Only a piece in standby, stop-check or stop drops, so one already dropping keeps its
			// drop timer and does not replay the effect.
			if(IsStopCheck() || IsStop() || IsStandby())
			{
				mAfterEffect.Stop();
				mDropTime = 0.0f;
				SetState (StateDropInit, StateDrop, false);
                mDeathEffect.transform.position = this.transform.position;
                mDeathEffect.transform.rotation = Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f));
				mDeathEffect.Play();
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.ERASER_DEATH, false, 0.0f, 1.0f, 1.0f);
			}
		}
    }

    /// <summary>
    /// Repeats the enter check on each stay frame, catching a piece already inside the trigger when
    /// it reaches one of these states.
    /// </summary>
    void OnTriggerStay(Collider col) {
		if(col.gameObject.tag == "Field"){
			return;
		}
		if(col.gameObject.tag == "GoalCheck"){
			if(IsStopCheck() || IsStop() || IsStandby())
			{
				mAfterEffect.Stop();
                Debug.Log("OnTriggerStay : " + mPlayerNo);
				mDropTime = 0.0f;
				SetState (StateDropInit, StateDrop, false);
                mDeathEffect.transform.position = this.transform.position;
                mDeathEffect.transform.rotation = Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f));
                mDeathEffect.Play();
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.ERASER_DEATH, false, 0.0f, 1.0f, 1.0f);
			}
		}
    }

	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "Field"){
			return;
		}
		// While the crash effect plays, further hits neither move it nor play the sound, so a
		// burst of contacts gives one effect.
		if (!mCrashWaveEffect.isPlaying) {
			mCrashWaveEffect.transform.position = col.contacts[0].point;
			mCrashWaveEffect.Play ();
			SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.ERASER_HIT, false, 0.0f, 1.0f, 1.0f);
		}
	}
	
	void OnCollisionExit(Collision col){
		if(col.gameObject.tag == "Field"){
			return ;
		}
	}

	public void Death() {
		//死亡、リスタート処理
		mDeathEffect.transform.position = transform.position;
		mDeathEffect.Play();
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.ERASER_DEATH, false, 0.0f, 1.0f, 1.0f);
		mAfterEffect.Stop();
		// Sets the base interval as STATE_DROP does, without changing the state.
		mIntervalTime = DROP_INTERVAL;
	}

    public StateMethod GetStateMethod() {
        return GetState();
    }

    public void SetPlayerNo(int _no) {
        mPlayerNo = _no;
    }

    public void DestroyEffect() {
        DestroyObject(mCrashWaveEffect.gameObject);
        DestroyObject(mDeathEffect.gameObject);
    }

    public void SetCreateAnchor(GameObject[] _createAnchor) {
        mCreateAnchor = _createAnchor;
    }

	public void SetDirectStopFlg(bool _flg){
		mDirectStopFlg = _flg;
	}

	public float GetShootPower(){
		return SHOOT_POWER;
	}
	
	public float GetRotPower(){
		return ROT_POWER;
	}
}
