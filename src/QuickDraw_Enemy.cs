/*
 * Repeatedly slides an enemy from its start position toward a randomly picked remaining target.
 * After the game starts and a start delay runs out, each frame in which the enemy is stopped or
 * dropped rebuilds the list of targets that have neither fallen nor dropped. If any remain, the
 * enemy is reset to mStartPos and launched at a fixed speed with a small random heading error. The
 * launch is computed in the static CalcManager scratch fields, so each value is read back before
 * the next step overwrites it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// チャレンジ：早撃ち対決 敵プログラム
/// </summary>
public class QuickDraw_Enemy : MonoBehaviour
{
    // 敵情報
    [SerializeField]
    Challenge_Enemy mEnemy;

    // 的情報
    [SerializeField]
    QuickDraw_Target[] mTarget;

    // 撃たれエフェクトフラグ
    bool mShotFlg;

    // 開始時の位置
    private Vector3 mStartPos;

    // 開始間隔
    private float mStartInterval;

    // 的の撃ち落としリスト
    List<QuickDraw_Target> mTargetList = new List<QuickDraw_Target>();

    // 的への方向ブレ補正値
    private float TARGET_DIR_TILT = 6.0f * Mathf.Deg2Rad;


    /// <summary>
    /// 開始処理
    /// </summary>
    void Start()
    {
        // 時停止状態にしておく
        mEnemy.STATE_STOP_CHECK();

        // 開始時の位置を確保
        mStartPos = transform.position;

        // やり直す場合
        if (Scene_Challenge.gsChallengeRetry)
        {
            // Scene_Challenge.gsChallengeRetry is set by the pause menu's retry button, so a
            // restarted run waits 1.0 s instead of 2.0 s before the first launch.
            mStartInterval = 1.0f;
        }
        else
        {
            mStartInterval = 2.0f;
        }
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    void Update()
    {
        // 準備中および失敗 or 終了の場合
        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed())
        {
            return;
        }

        // 開始間隔操作
        mStartInterval -= Time.deltaTime;

        // The delay only counts down while the game is running, because the early return above
        // skips it.
        if (mStartInterval > 0.0f)
        {
            return;
        }

        // 時が止まっているか落下中の場合
        if (mEnemy.IsStop() || mEnemy.IsDrop())
        {
            // 既に撃ち落とされた的をリストから排除する
            mTargetList.Clear();

            // Rebuilt each time so that only targets that have neither fallen nor dropped can be
            // picked as the next aim.
            for (var i = 0; i < mTarget.Length; i++)
            {
                if (!mTarget[i].GetFallFlg() && !mTarget[i].IsDrop())
                {
                    mTargetList.Add(mTarget[i]);
                }
            }

            // 撃ち落とし可能な的が残っている場合
            if (mTargetList.Count > 0)
            {
                // 開始時の位置に移動
                transform.position = mStartPos;

                // -----------------------------------
                // 撃ち落とす的への方向を算出する
                // -----------------------------------

                // 座標を0.5秒で到達できる速度にして代入
                CalcManager.mCalcFloat = 150.0f / 17.0f;
                // Speed is 150/17, about 8.82, toward one target picked uniformly from the list.
                // mCalcFloat is reused for the angle next, so the speed has to be used first.
                CalcManager.mCalcVector3 = Vector3.Normalize(mTargetList[UnityEngine.Random.Range(0, mTargetList.Count)].transform.position - transform.position) * CalcManager.mCalcFloat;

                // 座標を0.5秒で到達できる速度にして代入
                Vector3 nforceVec = CalcManager.mCalcVector3;

                // 方向にブレ補正などの処理を行うのに使う計算用数値を更新する
                CalcManager.mCalcFloat = UnityEngine.Random.Range(-TARGET_DIR_TILT, TARGET_DIR_TILT);

                // ベクトルの向きを変えてブレを再現
                nforceVec.x = CalcManager.mCalcVector3.x * Mathf.Cos(CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin(CalcManager.mCalcFloat);
                // Rotates the XZ components about the Y axis by up to ±6°. Because y is cleared
                // afterwards, a target above or below the start gives less than 8.82 horizontal
                // speed.
                nforceVec.z = CalcManager.mCalcVector3.x * Mathf.Sin(CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos(CalcManager.mCalcFloat);

                // 高さ方向は移動しない
                nforceVec.y = 0.0f;

                // 速度を代入
                rigidbody.velocity = nforceVec;

                // 回転軸の回転度合を求める
                CalcManager.mCalcVector3.y = CalcManager.Length(CalcManager.mVector3Zero, nforceVec);

                // 座標初期化
                CalcManager.mCalcVector3.x = 0.0f;
                // mCalcVector3 now holds (0, speed, 0), so the spin is −4 × speed about Y, e.g.
                // about −35 rad/s for a flat 8.82 launch.
                CalcManager.mCalcVector3.z = 0.0f;

                // 縦回転初期化
                rigidbody.angularVelocity = CalcManager.mCalcVector3 * (-4.0f);

                // 時動かす
                mEnemy.STATE_STOP_CHECK();

                // 撃たれエフェクトフラグをtrueにする
                mShotFlg = true;
            }
        }
    }
}
