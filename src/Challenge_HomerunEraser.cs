/*
 * Reports a home run when any face point currently scores 6, that is, when a face whose configured
 * value is 6 has something inside its trigger.
 */
using UnityEngine;

/// <summary>
/// ホームランの消しゴムスクリプト
/// </summary>
public class Challenge_HomerunEraser : MonoBehaviour
{
  // 各面
  [SerializeField, Header("各面のポイント")]
  private Challenge_HomerunEraserPoint[] mPoint;

  /// <summary>
  /// ゲームクリアか
  /// </summary>
  /// <returns></returns>
  public bool IsHomerun()
  {
    for (int i = 0; i < mPoint.Length; i++)
    {
      if (mPoint[i].GetPoint() == 6)
      {
        return true;
      }
    }
    return false;
  }
}
