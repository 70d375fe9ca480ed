/*
 * Decides pass or fail once all pieces have stopped and no stock remains. Every piece must lie
 * within checkSize of this object's center on the horizontal plane. Then a ring of downward rays
 * at radius checkSize must find only field-tagged colliders. Any piece outside the circle, or any
 * non-field collider under the ring, marks the attempt failed; otherwise the stage is cleared.
 */
using UnityEngine;

/// @brief 円乗る (指定された円の範囲がはみ出ないように)
public class Stage_CircleJustRide : MonoBehaviour {

    // チェック位置用
    Vector3 targetDir = new Vector3();
    // (レイ)
    private RaycastHit checkData = new RaycastHit();
    // チェック距離
    private float checkDistance = 2.0f;
    // チェック計測サイズ
    [SerializeField]
    [Header("計測サイズ(横幅)")]
    private float checkSize = 1.0f;

    void Update () {
        // ゲームクリアまたは失敗している場合
        if (SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile())
        {
            // Nothing is checked once the stage is cleared or failed.
            return;
        }

        int i;

        // プレイヤー動きが止まっていて、残りのストックが無かったら
        if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop(-1, false) && SingletonCustom<Challenge_PlayerManager>.Instance.IsNoneStock(-1))
        {
            // 指定された円エリア外に出てしまっていたら
            for (i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); ++i)
            {
                CalcManager.mCalcVector3 = SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).transform.position;
                // Flattening Y to this object's height makes the test horizontal. For example,
                // with checkSize 1, a piece 0.8 to the right and 0.7 forward is about 1.06 away,
                // which is a failure.
                CalcManager.mCalcVector3.y = transform.position.y;

                if (CalcManager.Length(CalcManager.mCalcVector3,transform.position) > checkSize)
                {
                    // ゲームオーバー
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
                    Debug.Log("No."+i+"が円外");
                    return;
                }
            }

            // 円周上の真下に地面以外があるか調べる
            CalcManager.mCalcVector3 = Vector3.forward * checkSize;
            // The probe point starts checkSize forward and is moved around the center about the Y
            // axis by PosRotation2D with a step of 1.0f, 360 times.
            for (i = 0; i < 360; ++i)
            {
                // Each ray starts on the ring and is only as long as this object's local Y, so
                // only colliders down to that depth are seen; a ray that hits nothing passes.
                if(Physics.Raycast(transform.position + CalcManager.mCalcVector3,Vector3.down,out checkData,transform.localPosition.y))
                {
                    Debug.Log(checkData.collider.name + string.Empty);
                    // 地面ではなかったら（板）
                    if (checkData.collider.tag != Challenge_Data.TAG_FIELD)
                    {
                        Debug.Log(checkData.collider.name + "がはみ出ている");
                        SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
                        return;
                    }
                }
                // 少しずつ回転させていく
                CalcManager.mCalcVector3 = CalcManager.PosRotation2D(CalcManager.mCalcVector3, CalcManager.mVector3Zero, 1.0f, CalcManager.AXIS.Y);
            }
            // Reached only when every piece is inside the circle and no ray met a non-field
            // collider.
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }

    }

    /// @brief デバック用
    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, checkSize);
    }

}
