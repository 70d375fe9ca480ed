/*
 * Runs a free-for-all in which enemy erasers shoot at the player or at each other. Start gives
 * enemy i a first wait of 0.5 + i seconds and puts every enemy in stop-check. Each frame, an enemy
 * that has not dropped, is not settling and still has an opponent counts its wait down. At zero it
 * picks a target, launches toward it with a random aim error of up to ENEMY_ERROR degrees and a
 * spin that grows with speed, then waits 1 to 2 seconds. IsAllDestroyOtherThanMyOwn decides
 * whether opponents remain.
 */
using UnityEngine;

public class Challenge_Brawl : MonoBehaviour
{
	[SerializeField]
	private Challenge_Enemy[] mBattleEraserList;
    //攻撃する間隔と敵消しゴムが指定した方向から外れる幅
	private float[] mAtaackInterval;
    [SerializeField]
    private float ENEMY_ERROR = 5.0f;
    /// <summary>
    /// Set in Start from ENEMY_ERROR in radians; 5 degrees gives about 0.087, the bound of the
    /// random aim offset.
    /// </summary>
    private float ENEMY_DIR_TILT;
	private float ATTACK_INTERVAL = 2.0f;
	//攻撃標的の格納を判別する変数
	Vector3 attackTargetPos;

    void Start()
    {
		ENEMY_DIR_TILT = Mathf.Deg2Rad * ENEMY_ERROR;
        //インターバルの配列を初期化する
        mAtaackInterval = new float[mBattleEraserList.Length];
        //乱数ではなく代入に変更
        for (int i = 0; i < mBattleEraserList.Length; ++i) {
            // Staggers the first shots: three enemies fire after 0.5, 1.5 and 2.5 seconds.
            mAtaackInterval[i] = 0.5f + i;
        }
		for (int i = 0; i < mBattleEraserList.Length; ++i) {
			mBattleEraserList [i].STATE_STOP_CHECK ();
		}
    }

    //更新
    void Update()
    {
        //ゲームを開始していない、クリアor失敗している場合抜ける終了判定が終わっているなら無視
		if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()
		    || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed () 
            || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()
			|| SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) {
			return;
		}
		
		for (int i = 0; i < mBattleEraserList.Length; ++i) {
			// Dropped or still-moving enemies wait, as does any enemy with no opponent left, the
			// player included.
			if (mBattleEraserList[i].IsDrop() || mBattleEraserList[i].IsStopCheck() || IsAllDestroyOtherThanMyOwn(i)) {
                continue;
            }
            
            //ランダムでその時に選択された敵消しゴムから一つめがけて発射する
			mAtaackInterval [i] -= Time.deltaTime;
			if (mAtaackInterval [i] <= 0.0f) {
				//攻撃の力を仮のある場所に代入
				while(true)
				{
					CalcManager.mCalcFloat = mBattleEraserList[i].GetShootPower() / 17.0f;
					// The player is the target when no other enemy stands, or on a coin flip while
					// the player has not dropped.
					if(IsAllDestroyOtherThanMyOwn(i, false) || Random.Range(0, 2) == 0 && !SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsDrop()){
						attackTargetPos = SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).transform.position;
					}else{
						bool retry = false;
						do {
							// When no other enemy stands, the draw below could never succeed, so
							// the outer loop restarts and the first branch then picks the player.
							if(IsAllDestroyOtherThanMyOwn(i, false) || IsAllDestroyOtherThanMyOwn(i, true)){
								Debug.Log("[" + i + "] : 無限ループのため対象を再照合する");
								retry = true;
								break;
							}
							// Redraws until the index is neither this enemy nor one that has
							// dropped.
							CalcManager.mCalcInt = Random.Range(0, mBattleEraserList.Length);
						}while(CalcManager.mCalcInt == i || mBattleEraserList [CalcManager.mCalcInt].IsDrop());
						if(retry) continue;
						attackTargetPos = mBattleEraserList[CalcManager.mCalcInt].transform.position;
					}
					break;
				}
                //力を変数に格納
                CalcManager.mCalcVector3 = Vector3.Normalize(attackTargetPos - mBattleEraserList [i].transform.position) * CalcManager.mCalcFloat;
                Vector3 target = CalcManager.mCalcVector3;
                //ランダム狙いをブレさせど角度を回転させて代入
                CalcManager.mCalcFloat = Random.Range(-ENEMY_DIR_TILT, ENEMY_DIR_TILT);
                // Rotates the velocity in the x-z plane by the random angle, and y is then cleared
                // so the shot stays flat.
                target.x = CalcManager.mCalcVector3.x * Mathf.Cos(CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin(CalcManager.mCalcFloat);
                target.z = CalcManager.mCalcVector3.x * Mathf.Sin(CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos(CalcManager.mCalcFloat);
                target.y = 0;
                //力を加えます
				mBattleEraserList[i].rigidbody.velocity = target;
                //ベクトルの大きさによって回転を変更する処理
                CalcManager.mCalcVector3.y = CalcManager.Length(CalcManager.mVector3Zero, target) * mBattleEraserList[i].GetRotPower();
                CalcManager.mCalcVector3.x = 0.0f;
                CalcManager.mCalcVector3.z = 0.0f;
				mBattleEraserList[i].rigidbody.angularVelocity = CalcManager.mCalcVector3 * -4.0f;

				mBattleEraserList[i].STATE_STOP_CHECK ();
				mBattleEraserList[i].STATE_STOP_CHECK ();
				// Both bounds are floats here, so the next wait falls between 1 and
				// ATTACK_INTERVAL seconds.
				mAtaackInterval[i] = Random.Range(1, ATTACK_INTERVAL);
            }
        }
    }

    /// <summary>
    /// 指定されたオブジェクト(int)以外の人が全員落ちている場合
    /// trueを返す
    /// </summary>
    /// <returns>	true -> 成功	false -> 失敗	</returns>
    /// <param name="_no">number.</param>
	public bool IsAllDestroyOtherThanMyOwn(int _no, bool _includingPlayer = true) {
		// With _includingPlayer true, a player who has not dropped makes the result false at once.
		if(_includingPlayer){
			if(!SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsDrop()) return false;
		}
        for (int i = 0; i < mBattleEraserList.Length; ++i) {
            if (i != _no && !mBattleEraserList[i].IsDrop()) 
			{
                return false;
            }
        }
        return true;
    }
}
