/*
 * Runs the computer-controlled erasers. Attacks begin after something tagged Keshigomu-kun touches
 * this object, and they happen only while player eraser 0 is within attackLength of
 * attackAreaPoint. During that time, each enemy that has not dropped and is not in its stop check
 * counts down its own timer. When a timer runs out, the enemy picks a target, gets a velocity
 * toward it with a random sideways tilt in the XZ plane, and is given spin about Y. Intermediate
 * values pass between steps through CalcManager's static fields.
 */
using UnityEngine;

public class GoEraserAttackEraser : MonoBehaviour {

	[SerializeField]
	private		GoEraserEnemy[]	mBattleEraserList;

	private		float[]		mAtaackInterval;

	private float ATTACK_INTERVAL = 2.0f;

	[Header("弾く方向のブレ")]
	[SerializeField]
	private float ENEMY_ERROR = 5.0f;

	[SerializeField]
	[Header("威力")]
	private float SHOOT_POWER = 150.0f;

	[Header("回転量")]
	[SerializeField]
	private float ROT_POWER = 50.0f;

	[Header("攻撃範囲の起点")]
	[SerializeField]
	private Transform attackAreaPoint;

	[Header("起点からの攻撃範囲距離")]
	[SerializeField]
	private float attackLength;

	private Vector3 attackTargetPos;

	private bool isStart = false;

	private float ENEMY_DIR_TILT;

	[Header("自分に向かってくるかどうか")]
	[SerializeField]
	private bool isAttackSelf = true;

	int nowEraserNo;

	// Use this for initialization
	void Start () {
   // ENEMY_ERROR is in degrees and is converted to radians once here for the rotation in Update;
   // for example, 5 degrees gives about 0.087 rad.
   ENEMY_DIR_TILT = Mathf.Deg2Rad * ENEMY_ERROR;

		mAtaackInterval = new float[ mBattleEraserList.Length ];
		for (int i = 0; i < mBattleEraserList.Length; ++i )
		{
			// Spaces out the first attacks one second apart: eraser 0 fires after 0.5 s, eraser 1
			// after 1.5 s, eraser 2 after 2.5 s.
			mAtaackInterval[i] = 0.5f + i;
		}
		for (int i = 0; i < mBattleEraserList.Length; ++i )
		{
			mBattleEraserList[i].STATE_STOP_CHECK();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// isStart becomes true only through OnCollisionEnter or OnTriggerEnter with an object
		// tagged Keshigomu-kun.
		if ( ! isStart)
		{
			return;
		}
		// While the player is outside the attack range, the per-enemy timers are also frozen, not
		// just the attacks.
		if (Vector3.Distance(SingletonCustom<GoEraserPlayerManager>.Instance.GetEraser(0).transform.position,attackAreaPoint.transform.position) > attackLength)
		{
			return;
		}

		for ( int i = 0; i < mBattleEraserList.Length; ++i )
		{
			// An enemy stops attacking once every other eraser, including the player, has dropped.
			if ( !mBattleEraserList[i].IsDrop() && !mBattleEraserList[i].IsStopCheck() && !IsAllDestroyOtherThanMyOwn(i))
			{
				mAtaackInterval [i] -= UnityEngine.Time.deltaTime;
				if (mAtaackInterval [i] <= 0) 
				{
					// Picks a target. The player is chosen when no other enemy is left, or on a
					// coin flip while the player has not dropped; otherwise a random live enemy
					// other than this one is chosen. A continue restarts this choice from the top.
					while(true)
					{
						// Sets the shot speed; the default 150 / 17 gives about 8.8, and the
						// normalized direction is scaled by it below.
						CalcManager.mCalcFloat = SHOOT_POWER / 17;
						
						//ここがプレイヤーかどうか
						if (IsAllDestroyOtherThanMyOwn(i,false) || UnityEngine.Random.Range (0, 2) == 0 &&
	                            	!SingletonCustom<GoEraserPlayerManager>.Instance.GetEraser(0).IsDrop())
						{
		                    //プレイヤー
							if (isAttackSelf)
							{
								attackTargetPos = SingletonCustom<GoEraserPlayerManager>.Instance.GetEraser(0).transform.position;
							}
							else
							{
								attackTargetPos = SingletonCustom<GoEraserPlayerManager>.Instance.GetEraser(0).transform.position;
							}
						} 
						else 
						{
							//敵
							bool retry = false;
							while(true)
							{
								// Leaves the random search when no other live target remains,
								// because the draw could never succeed; the outer loop then
								// chooses again and falls to the player branch.
								if (IsAllDestroyOtherThanMyOwn(i,false) || IsAllDestroyOtherThanMyOwn(i,true))
								{
									Debug.Log("[" + i + "] : 無限ループのため対象を再照合する");
									retry = true;
									break;
								}

								// The int overload of Range excludes the upper bound, giving 0 to
								// Length-1. Draws of this enemy itself or of a dropped one are
								// redrawn.
								nowEraserNo = UnityEngine.Random.Range (0, mBattleEraserList.Length );
								if ( nowEraserNo != i && !mBattleEraserList [nowEraserNo].IsDrop() )
								{
									break;
								}
							}
							if (retry)
							{
								continue;
							}
							
	                        if (isAttackSelf)
							{
								attackTargetPos = SingletonCustom<GoEraserPlayerManager>.Instance.GetEraser(0).transform.position;
							}
							else
							{
								attackTargetPos = mBattleEraserList[nowEraserNo].transform.position;
							}
						}
						break;
					}
					// Gives the unit direction from this enemy to the target, times the shot speed
					// stored in mCalcFloat.
					CalcManager.mCalcVector3 = ( Vector3.Normalize( attackTargetPos - mBattleEraserList[i].transform.position ) * CalcManager.mCalcFloat )  ;
					Vector3 shootDir = CalcManager.mCalcVector3;

					// A random angle within plus or minus ENEMY_DIR_TILT rotates the direction
					// about the Y axis in the next two lines. Zeroing y keeps the shot flat.
					CalcManager.mCalcFloat = UnityEngine.Random.Range( -ENEMY_DIR_TILT, ENEMY_DIR_TILT );
					
					//弾く角度を決める
					shootDir.x = CalcManager.mCalcVector3.x * Mathf.Cos( CalcManager.mCalcFloat ) - CalcManager.mCalcVector3.z * Mathf.Sin( CalcManager.mCalcFloat );
					shootDir.z = CalcManager.mCalcVector3.x * Mathf.Sin( CalcManager.mCalcFloat ) + CalcManager.mCalcVector3.z * Mathf.Cos( CalcManager.mCalcFloat );
					shootDir.y = 0.0f;

					mBattleEraserList[i].rigidbody.velocity = shootDir;
					
					//回転をセット
					CalcManager.mCalcVector3.y = CalcManager.Length( CalcManager.mVector3Zero, shootDir ) * ROT_POWER;
					CalcManager.mCalcVector3.x = 0;
					CalcManager.mCalcVector3.z = 0;
					
					mBattleEraserList[i].rigidbody.angularVelocity = CalcManager.mCalcVector3 * -4;
					
					mBattleEraserList[i].STATE_STOP_CHECK();
					mBattleEraserList[i].STATE_STOP_CHECK();
					
					// The next attack from this enemy comes after a random wait between 1 s and
					// ATTACK_INTERVAL.
					mAtaackInterval [i] = UnityEngine.Random.Range (1.0f, ATTACK_INTERVAL);
				}
			}
		}

	}

	/// <summary>
	/// Returns true when every listed eraser except index _no has dropped. With _includingPlayer
	/// set, a player eraser 0 still standing makes the result false at once. A list holding only
	/// one enemy returns true.
	/// </summary>
	public bool IsAllDestroyOtherThanMyOwn(int _no,bool _includingPlayer = true)
	{
		//プレイヤーも考慮する
		if (_includingPlayer && !SingletonCustom<GoEraserPlayerManager>.Instance.GetEraser(0).IsDrop())
		{
			return false;
		}

		for ( int i = 0; i < mBattleEraserList.Length; ++i )
		{
			if(i != _no)
			{
				if ( !mBattleEraserList[i].IsDrop()) 
				{
					//誰も落ちていない可能性がある
					return false;
				}
			}
		}

		return true;
	}
	/// <summary>
	/// Either a collision or a trigger contact starts the attacks, and nothing in this class sets
	/// isStart back to false.
	/// </summary>
	void OnCollisionEnter( Collision _col )
	{
		if (_col.transform.tag == "Keshigomu-kun")
		{
			isStart = true;
		}
	}

	void OnTriggerEnter( Collider _col )
	{
		if (_col.transform.tag == "Keshigomu-kun")
		{
			isStart = true;
		}
	}

}
