/*
 * While a collider stays in this trigger, writes POINT_NUM as the mini game's result, unless the
 * result is already negative, so a -1 miss is never overwritten.
 */
using UnityEngine;

public class PointCheck_HomerunEraser : MonoBehaviour
{
    // 設定する結果の数
    [SerializeField]
    private int POINT_NUM;


    private void OnTriggerStay( Collider other ) {
        // ヒットエリアはゲームがスタートしてから設定のみ。
        if( SingletonCustom<MiniGame_MiniGameManager>.Instance.GetMiniGame().GetResultNum() >= 0 ) {
            SingletonCustom<MiniGame_MiniGameManager>.Instance.GetMiniGame().SetResultNum( POINT_NUM );
        }
    }
}
