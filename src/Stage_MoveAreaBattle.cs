/*
 * Runs an enemy that repeatedly launches itself toward enemyGoal and is put back at its start when
 * it drops. While the game runs, a dropped enemy waits out a revive delay and is reset above its
 * start position. An enemy that is not dropped and reports IsStopDecision waits a random 0.25–0.5
 * s and is then launched by EnemyMove. isRevived limits the reset to once per drop and is cleared
 * only when IsStopCheck is true.
 */
using UnityEngine;

/// <summary>
/// チャレンジ：動いているエリアの戦い
/// </summary>
public class Stage_MoveAreaBattle : MonoBehaviour
{
    // プレイヤーゴール情報
    [SerializeField]
    [Header("敵のゴール")]
    private Transform enemyGoal;

    // 敵情報
    [SerializeField]
    [Header("敵")]
    private Challenge_Enemy enemy;

    // 敵の初期化座標
    private Vector3 enemyStartPos;

    // 敵の復活フラグ
    private bool isRevived;

    // 復活時間情報
    private float revivedDelay = 0.5f;

    // 敵威力誤差
    private float ENEMY_ERROR = 3;

    // 敵の進む方向ブレ補正値
    private float ENEMY_DIR_TILT;

    // 移動遅れ時間
    private float enemyMoveDelay;

    // ターゲット座標
    private Vector3 targetPos;

    /// <summary>
    /// 開始処理
    /// </summary>
    private void Start()
    {
        // 敵進む方向ブレ補正値を求める
        ENEMY_DIR_TILT = 1.0f * Mathf.Deg2Rad * ENEMY_ERROR;

        // 敵の移動遅れ時間
        enemyMoveDelay = UnityEngine.Random.Range(0.25f, 0.5f);

        // 止めておく
        enemy.STATE_STOP_CHECK();

        // 開始座標を代入
        enemyStartPos = enemy.transform.position;
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    private void Update()
    {
        // 準備中および失敗/終了した場合
        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile())
        {
            // IsGameOnceFaile also freezes the enemy, along with not started, cleared and failed.
            return;
        }

        // 敵が落ちた場合
        if (enemy.IsDrop())
        {
            if (!isRevived)
            {
                revivedDelay -= Time.deltaTime;

                // 経過時間が覚醒時間以内の場合
                if (revivedDelay <= 0)
                {
                    // Only the first revive waits 0.5 s; each later one waits the 0.5–1 s drawn at
                    // the previous revive.
                    revivedDelay = UnityEngine.Random.Range(0.5f, 1);

                    // 移動時の事
                    enemy.STATE_STOP_CHECK();

                    // 初期化する
                    enemy.GetComponent<Rigidbody>().velocity = CalcManager.mVector3Zero;

                    // 回転値を初期化
                    enemy.GetComponent<Rigidbody>().angularVelocity = CalcManager.mVector3Zero;

                    // 座標を初期化
                    enemy.transform.position = enemyStartPos + Vector3.up;

                    // Y軸の回転を初期化
                    enemy.transform.rotation = Quaternion.Euler(0, 180, 0);


                    // 復活完了フラグをtrueにする
                    isRevived = true;
                }
            }
        }
        else
        {
            // 落ちていない場合

            // 止まっていない場合
            if (enemy.IsStopCheck())
            {
                // 復活フラグをfalseにする
                isRevived = false;
            }

            // 停止中の場合
            if (enemy.IsStopDecision())
            {
                // The delay only counts down while IsStopDecision is true and is re-rolled inside
                // EnemyMove, so every launch waits for it again.
                enemyMoveDelay -= Time.deltaTime;

                // 移動遅れ時間が無い場合
                if (enemyMoveDelay <= 0)
                {
                    // 敵の移動挙動
                    EnemyMove();
                }
            }
        }
    }

    // --------------------------------
    // Enemy挙動
    // --------------------------------
    private void EnemyMove()
    {
        // ターゲットの座標を代入
        targetPos = enemyGoal.position;

        // 座標を0.5秒で到達できる速度にして代入
        CalcManager.mCalcFloat = enemy.GetShootPower() / 17.0f;
        // Speed is GetShootPower / 17 toward the goal; e.g. a shoot power of 150 gives about 8.82.
        // mCalcFloat is reused for the angle next, so the speed is taken first.
        CalcManager.mCalcVector3 = Vector3.Normalize(targetPos - enemy.transform.position) * CalcManager.mCalcFloat;

        // 座標を0.5秒で到達できる速度にして代入
        Vector3 nforceVec = CalcManager.mCalcVector3;

        // 方向にブレ補正などの処理を行うのに使う計算用数値を更新する
        CalcManager.mCalcFloat = UnityEngine.Random.Range(-ENEMY_DIR_TILT, ENEMY_DIR_TILT);

        // ベクトルの向きを変えてブレを再現
        nforceVec.x = CalcManager.mCalcVector3.x * Mathf.Cos(CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin(CalcManager.mCalcFloat);
        // Rotates about Y by a random angle within ENEMY_DIR_TILT, which Start sets to 3° in
        // radians, about 0.052. Clearing y afterwards keeps the launch horizontal.
        nforceVec.z = CalcManager.mCalcVector3.x * Mathf.Sin(CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos(CalcManager.mCalcFloat);

        // 高さ方向は移動しない
        nforceVec.y = 0.0f;

        // 速度を代入
        enemy.rigidbody.velocity = nforceVec;

        // 回転軸の回転度合を求める
        CalcManager.mCalcVector3.y = CalcManager.Length(CalcManager.mVector3Zero, nforceVec);

        // 座標初期化
        CalcManager.mCalcVector3.x = 0.0f;
        // mCalcVector3 now holds (0, speed, 0); scaling it by GetRotPower and then by −4 gives the
        // spin about Y.
        CalcManager.mCalcVector3.z = 0.0f;

        // Y軸の加速度を求める
        CalcManager.mCalcVector3.y *= enemy.GetRotPower();

        // 縦回転初期化
        enemy.rigidbody.angularVelocity = CalcManager.mCalcVector3 * (-4.0f);

        // Re-rolled for each launch, so consecutive launches are spaced differently.
        enemyMoveDelay = UnityEngine.Random.Range(0.25f, 0.5f);

        // 移動時の事
        enemy.STATE_STOP_CHECK();
    }
}
