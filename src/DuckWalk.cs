/*
 * Makes an object waddle by rocking its local Z angle while it moves. rotTime runs from 0 to 1 and
 * scales ROT_VALUE. rotNo cycles through 0, 1, 2, 3 and back to 0: phases 0 and 2 drive rotTime up
 * to 1, phases 1 and 3 bring it back to 0, phases 0 and 1 tilt toward +ROT_VALUE, and phases 2 and
 * 3 tilt toward −ROT_VALUE. Progress is driven by distance travelled each frame, and after 0.1 s
 * without movement the tilt eases back to level.
 */
using UnityEngine;

/// <summary>
/// アヒルの歩く挙動
/// </summary>
public class DuckWalk : MonoBehaviour
{
    // 回転値
    [Header("回転値")]
    [SerializeField]
    private float ROT_VALUE = 10.0f;

    // 回転速度
    [Header("回転速度")]
    [SerializeField]
    private float ROT_SPEED = 1.0f;

    // 回転時間
    private float rotTime = 0.0f;

    // 前回の座標
    private Vector3 posPrev;

    // 今回の座標
    private Vector3 posNow;

    // 回転状態
    // 0 : 右から左
    // 1 : 左から右
    // 2 : 左から右
    // 3 : 右から左
    private int rotNo;

    // リセット時間
    private float resetInterval;

    /// <summary>
    /// 開始処理
    /// </summary>
    void Start()
    {
        // 移動座標をリセット
        posPrev = posNow = transform.position;
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    void Update()
    {
        // 前回の座標をストック
        posPrev = posNow;

        // 今回の座標を変更
        posNow = transform.position;

        // 移動量が一定の値以上の場合
        if ((posPrev - posNow).magnitude >= 0.001f)
        {
            // The step grows with distance moved. At ROT_SPEED 1, a move of 0.01 in a 1/60 s frame
            // gives 1 × 0.005 × 1/60 × 1500 = 0.125, so eight such frames cover one half-swing.
            switch (rotNo)
            {
                case 0:
                case 2:
                    // 回転時間を加算
                    rotTime += ROT_SPEED * ((posPrev - posNow).magnitude * 0.5f) * Time.deltaTime * 1500;

                    if (rotTime > 1.0f)
                    {
                        rotTime = 1.0f;
                    }
                    break;
                case 1:
                case 3:
                    // 回転時間を加算
                    rotTime -= ROT_SPEED * ((posPrev - posNow).magnitude * 0.5f) * Time.deltaTime * 1500;

                    if (rotTime < 0.0f)
                    {
                        rotTime = 0.0f;
                    }
                    break;
            }

            // The sign of the tilt depends only on the phase pair, so the object leans one way
            // through phases 0 and 1 and the other way through 2 and 3.
            switch (rotNo)
            {
                case 0:
                case 1:
                    transform.SetLocalEulerAnglesZ(ROT_VALUE * rotTime);
                    break;
                case 2:
                case 3:
                    transform.SetLocalEulerAnglesZ(-ROT_VALUE * rotTime);
                    break;
            }

            // A phase ends only at its limit, and the clamping above makes sure rotTime lands on
            // that limit exactly.
            switch (rotNo)
            {
                case 0:
                    if (rotTime >= 1.0f)
                    {
                        rotNo = 1;
                    }
                    break;
                case 2:
                    if (rotTime >= 1.0f)
                    {
                        rotNo = 3;
                    }
                    break;

                case 1:
                    if (rotTime <= 0.0f)
                    {
                        rotNo = 2;
                    }
                    break;
                case 3:
                    if (rotTime <= 0.0f)
                    {
                        rotNo = 0;
                    }
                    break;
            }

            // Any movement restarts the idle timer, so the settle-back below needs 0.1 s of
            // continuous stillness.
            resetInterval = 0.0f;
        }
        else
        {
            resetInterval += Time.deltaTime;

            // リセット時間が一定の値を過ぎた場合
            if (resetInterval >= 0.1f)
            {
                // Rising phases become their falling partners, so the tilt only decreases while
                // idle. Phases 1 and 3 stay as they are and advance on the next movement once
                // rotTime is 0.
                switch (rotNo)
                {
                    case 0:
                        rotNo = 1;
                        break;
                    case 2:
                        rotNo = 3;
                        break;
                    default:
                        break;
                }

                // 一定の値以上の場合
                if (rotTime > 0f)
                {
                    // This is time-based, not distance-based: at ROT_SPEED 1, a full tilt of
                    // rotTime 1 returns to level in 0.5 s.
                    rotTime -= ROT_SPEED * 2f * Time.deltaTime;

                    if (rotTime < 0.0f)
                    {
                        rotTime = 0.0f;
                    }

                    switch (rotNo)
                    {
                        case 0:
                        case 1:
                            transform.SetLocalEulerAnglesZ(ROT_VALUE * rotTime);
                            break;
                        case 2:
                        case 3:
                            transform.SetLocalEulerAnglesZ(-ROT_VALUE * rotTime);
                            break;
                    }
                }
            }
        }
    }
}
