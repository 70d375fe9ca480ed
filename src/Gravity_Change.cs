using UnityEngine;

/// <summary>
/// 重力干渉
/// </summary>
public class Gravity_Change : MonoBehaviour
{
    // 重力情報
    [SerializeField]
    private Vector3 GRAVITY;

    // 初期重力
    private Vector3 mDefGravity;

    /// <summary>
    /// 開始前処理
    /// </summary>
    private void Awake()
    {
        // 初期重力を代入
        mDefGravity = Physics.gravity;

        // 重力を代入
        Physics.gravity = GRAVITY;
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    private void Update()
    {
        // ゲーム終了の場合
        if (SingletonCustom<Challenge_StageManager>.Instance.IsGameEnd())
        {
            // 重力を初期に戻す
            Physics.gravity = mDefGravity;
        }
    }

    /// <summary>
    /// 終了時初期化処理
    /// </summary>
    private void OnDestroy()
    {
        // 重力を初期に戻す
        Physics.gravity = mDefGravity;
    }
}
