/*
 * Moves mStage as a computer-controlled body that takes one shot per enemy turn. Update stops
 * early when the stage is cleared (making the body kinematic), when mStage has dropped (recording
 * a failed attempt each frame) or while frozen (reporting the enemy stopped). Otherwise, on the
 * enemy's turn once the player's eraser and mStage are both still, it launches mStage at a random
 * target or at the player. It then reports the enemy stopped when mStage stops or drops; mShotFlg
 * keeps the launch to once per turn, and the maths uses CalcManager's shared scratch fields.
 */
using UnityEngine;
using MyScriptableObject;

/// <summary>
/// チャレンジルーレット　自機
/// </summary>
public class Challenge_WorldSpin : MonoBehaviour
{
  // 弾く方向のブレ
  [Header("弾く方向のブレ")]
  [SerializeField]
  private float ENEMY_ERROR = 5f;

  // ステージ
  [Header("ステージ")]
  [SerializeField]
  private Challenge_Enemy mStage;

  // 目的地
  [SerializeField, Header("目的地")]
  private Transform[] mMoveTarget;
  private Vector3 mTargetPos;

  // 角度誤差計算
  private float ENEMY_DIR_TILT;

  // 弾いているか
  private bool mShotFlg;

  // 動かないようにするフラグ
  private bool mFreezeFlg;

  private void Awake()
  {
    // ENEMY_ERROR is in degrees; in radians it bounds the random yaw, so 5 gives about plus or
    // minus 0.087 rad.
    ENEMY_DIR_TILT = Mathf.Deg2Rad * ENEMY_ERROR;
    mStage.STATE_STOP_CHECK();
  }
  
  // Update is called once per frame
  private void Update()
  {
    // クリアしたか
    if (SingletonCustom<Challenge_StageManager>.Instance.IsGameClear())
    {
      mStage.rigidbody.isKinematic = true;
      return;
    }

    if (mStage.IsDrop())
    {
      SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
      return;
    }

    // 動かないように指示があるか
    if (mFreezeFlg)
    {
      // 敵の停止
      SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg(true);
      // 弾く処理を調べるフラグを下げる
      mShotFlg = false;
      // Clearing mShotFlg while frozen makes the first turn after unfreezing launch afresh.
      return;
    }

    // エネミーか
    if (SingletonCustom<Challenge_StageManager>.Instance.IsEnemy() == false) return;

    // プレイヤーのけしごむが止まったか
    if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop()) return;

    // 自分が止まったか
    if (!mStage.IsStop()) return;

    // 敵がすでに止まったか
    if (SingletonCustom<Challenge_StageManager>.Instance.IsEnemyStop()) return;

    // 弾いているか
    if (!mShotFlg)
    {
      // プレイヤーの方を向かせる
      CalcManager.mCalcFloat = mStage.GetShootPower() / 17f;

      // 向かう場所を　プレイヤーか目的地で決める
      if (Random.Range(0, mMoveTarget.Length + 1) < mMoveTarget.Length)
      {
        // Range(0, n + 1) < n aims at a target n times in n + 1: with two targets, rolls 0 and 1
        // pick a target and 2 the player, and with none it aims at the player. In this branch the
        // speed equals the distance to the target, replacing the power-based speed.
        mTargetPos = mMoveTarget[Random.Range(0, mMoveTarget.Length)].position;

        // 力をかけてからターゲットスクリプトで追い越し、追い出しの調整を行う
        // 距離を求める
        CalcManager.mCalcFloat = Vector3.Distance(mTargetPos, mStage.transform.position);
        // 正規化して力を掛けるのようの値を求める
        CalcManager.mCalcVector3 = Vector3.Normalize(mTargetPos - mStage.transform.position) * CalcManager.mCalcFloat;
      }
      else
      {
        // This branch keeps the speed of GetShootPower() / 17.
        Debug.Log("プレイヤーに向けて");
        // プレイヤーに向けて
        CalcManager.mCalcVector3 = Vector3.Normalize(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().transform.position - mStage.transform.position) * CalcManager.mCalcFloat;
      }

      // プレイヤーの方向のベクトルを退避
      Vector3 calcTemp = CalcManager.mCalcVector3;
      // プレイヤーのほうに向くベクトルを敵のオブジェクトが飛ぶ方向に変える
      CalcManager.mCalcFloat = Random.Range(-ENEMY_DIR_TILT, ENEMY_DIR_TILT);
      // Rotates x and z by the random angle, reading the original vector while writing the copy so
      // z is not computed from the already rotated x.
      calcTemp.x = CalcManager.mCalcVector3.x * Mathf.Cos(CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin(CalcManager.mCalcFloat);
      calcTemp.z = CalcManager.mCalcVector3.x * Mathf.Sin(CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos(CalcManager.mCalcFloat);
      calcTemp.y = 0f;
      // 力を掛ける
      mStage.rigidbody.velocity = calcTemp;
      // 計算して、回転力を加える
      CalcManager.mCalcVector3.y = CalcManager.Length(CalcManager.mVector3Zero, calcTemp);
      // The spin is only about the vertical axis, sized from CalcManager.Length of the launch
      // vector and scaled by -4 below.
      CalcManager.mCalcVector3.x = 0f;
      CalcManager.mCalcVector3.z = 0f;
      mStage.rigidbody.angularVelocity = CalcManager.mCalcVector3 * -4f;

      // 自分が止まり始めたか調べる
      mStage.STATE_STOP_CHECK();
      // 弾いたフラグを立てる
      mShotFlg = true;
    }

    // 止まったか
    if (mStage.IsStop() || mStage.IsDrop())
    {
      // 敵の停止
      SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg(true);
      // 弾く処理を調べるフラグを下げる
      mShotFlg = false;
    }
  }

  /// <summary>
  /// 動かないようにするフラグを切り替える
  /// </summary>
  public void SetFreezeFlg(bool _flg)
  {
    mFreezeFlg = _flg;
  }
}
