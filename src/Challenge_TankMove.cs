/*
 * Pushes a set of tank rigidbodies forward until a trigger stops each one, and sets the stage as
 * cleared once every tank has toppled. While the game runs, Update drives each still-moving tank
 * by its moveVec. OnTriggerEnter stops one tank on a target hit, or every tank on a MyPack hit.
 * IsAllKnockDown checks each tank's tilt and height every frame. isTankMove is indexed in parallel
 * with tankData, so the two must keep the same order.
 */
using UnityEngine;

/// <summary>
/// チャレンジ：戦車ギミック移動
/// </summary>
public class Challenge_TankMove : MonoBehaviour
{
    [System.Serializable]
    public struct TankData
    {
        [Header("戦車")]
        [SerializeField]
        public Rigidbody obj;

        [Header("戦車移動力")]
        [SerializeField]
        public Vector3 moveVec;
    }

    // 戦車情報
    [Header("戦車情報")]
    [SerializeField]
    TankData[] tankData;

    // 落下アンカー
    [Header("落下アンカー")]
    [SerializeField]
    Transform knockDownAnchor;

    // 戦車移動許可フラグ
    bool[] isTankMove;

    /// <summary>
    /// 開始処理
    /// </summary>
    void Start()
    {
        // Sized from tankData, with every tank allowed to move at the start.
        isTankMove = new bool[tankData.Length];

        for (int i = 0; i < isTankMove.Length; i++)
        {
            // 戦車移動許可処理
            isTankMove[i] = true;
        }
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    void Update()
    {
        // 準備中および失敗or終了の場合
        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() ||
            SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile())
        {
            return;
        }

        for (int i = 0; i < tankData.Length; i++)
        {
            // VelocityChange ignores mass, and this runs each frame while the flag is set, so
            // moveVec is added again on every Update. The angular velocity is cleared so the tank
            // cannot turn while it drives.
            if (isTankMove[i])
            {
                // 戦車移動
                tankData[i].obj.AddForce(tankData[i].moveVec, ForceMode.VelocityChange);

                // 回転処理
                tankData[i].obj.angularVelocity = Vector3.zero;
            }
        }

        // 全て転倒した場合
        if (IsAllKnockDown())
        {
            // ゲームクリア状態にする
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
    }

    /// <summary>
    /// 当たり判定
    /// </summary>
    public void OnTriggerEnter(Collider _col)
    {
        Debug.Log("_col.tag = " + _col.tag + " : Name = " + _col.transform.parent.gameObject);

        // チャレンジターゲットの場合
        if (_col.tag == Challenge_Data.TAG_TARGET)
        {
            // Tanks are matched by the collider's parent GameObject, so the target collider must
            // be a child of the tank's Rigidbody object.
            for (int i = 0; i < tankData.Length; i++)
            {
                // オブジェクトが同じ場合
                if (tankData[i].obj.gameObject == _col.transform.parent.gameObject)
                {
                    // 移動処理停止
                    tankData[i].obj.velocity = Vector3.zero;
                    tankData[i].obj.angularVelocity = Vector3.zero;
                    // Clearing all constraints lets physics tip the stopped tank over, which
                    // IsAllKnockDown waits for.
                    tankData[i].obj.constraints = RigidbodyConstraints.None;

                    // 戦車移動不許可にする
                    isTankMove[i] = false;
                }
            }
        }

        if (_col.tag == "MyPack")
        {
            // A MyPack hit stops every tank still moving, whichever tank it struck.
            for (int i = 0; i < tankData.Length; i++)
            {
                if (isTankMove[i])
                {
                    // 移動処理停止
                    tankData[i].obj.velocity = Vector3.zero;
                    tankData[i].obj.angularVelocity = Vector3.zero;
                    tankData[i].obj.constraints = RigidbodyConstraints.None;

                    // 戦車移動不許可にする
                    isTankMove[i] = false;
                }
            }
        }
    }

    /// <summary>
    /// 全て転倒したか
    /// </summary>
    private bool IsAllKnockDown()
    {
        // A tank counts as upright when both its x and z rotation are below 45 or above 315. For
        // example, x = 30 with z = 350 is upright and returns false, while x = 90 counts as
        // toppled.
        for (int i = 0; i < tankData.Length; i++)
        {
            // 起き上がっている場合
            if ((tankData[i].obj.transform.GetNegativeNumberRotation().x < 45 ||
                 tankData[i].obj.transform.GetNegativeNumberRotation().x > 315) &&
                (tankData[i].obj.transform.GetNegativeNumberRotation().z < 45 ||
                 tankData[i].obj.transform.GetNegativeNumberRotation().z > 315))
            {
                return false;
            }

            // With an anchor set, a toppled tank at or below the anchor's height also returns
            // false.
            if (knockDownAnchor != null)
            {
                if (tankData[i].obj.transform.position.y <= knockDownAnchor.position.y)
                {
                    return false;
                }
            }
        }

        // Reached only if no tank failed a check. With an empty tankData it is reached at once,
        // clearing the stage on the first running frame.
        return true;
    }
}
