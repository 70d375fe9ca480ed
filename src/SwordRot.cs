using UnityEngine;

/// <summary>
/// 回転剣の挙動
/// </summary>
public class SwordRot : MonoBehaviour
{
    // 回転速度
    [Header("回転速度")]
    [SerializeField]
    private float ROT_SPEED = 5.0f;

    /// <summary>
    /// 開始処理
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// 挙動更新処理
    /// </summary>
    private void FixedUpdate()
    {
        // The angle is added per physics step, not per second. At 5 degrees and a 0.02-second
        // step, that is 250 degrees per second.
        transform.AddLocalEulerAnglesY(ROT_SPEED);
    }
}
