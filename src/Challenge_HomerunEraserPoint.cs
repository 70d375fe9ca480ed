using UnityEngine;

/// <summary>
/// けしごむ　消しゴムが持つポイント
/// </summary>
public class Challenge_HomerunEraserPoint : MonoBehaviour
{
  // ポイント
  [SerializeField, Header("ポイント")]
  private int POINT_NUM;

  // 当たっているか
  private bool mHitFlg;

  // 消しゴムになにかが当たったとき
  private void OnTriggerEnter(Collider other)
  {
    // Any collider sets the flag; the tag is not checked.
    mHitFlg = true;
  }
  // 消しゴムになにかが衝突し終わったとき
  private void OnTriggerExit(Collider other)
  {
    mHitFlg = false;
  }

  /// <summary>
  /// このポイントの得点を取得
  /// </summary>
  /// <returns></returns>
  public int GetPoint()
  {
    // The face scores its value only while something is inside its trigger, otherwise 0.
    return mHitFlg ? POINT_NUM : 0;
  }
}
