/*
 * Settles the home-run challenge from the player's eraser each frame: once it stops, the stage
 * clears if its Challenge_HomerunEraser reports a home run and otherwise nothing is set, while a
 * drop records a failed attempt only on frames when the eraser is not reported stopped.
 */
using UnityEngine;
using MyScriptableObject;

/// <summary>
/// ホームラン失敗確認用
/// </summary>
public class Challenge_HomerunCheck : MonoBehaviour
{
  private void Update()
  {
    // プレイヤーのけしごむが止まったか
    if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop())
    {
      // プレイヤーのけしごむがホームランになったか
      if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().gameObject.GetComponent<Challenge_HomerunEraser>().IsHomerun())
      {
        // ゲームクリアフラグを立てる
        SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
      }
    }
    // プレイヤーのけしごむが落下したか
    else if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop())
    {
      // ゲーム失敗フラグを立てる
      SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
    }
  }
}
