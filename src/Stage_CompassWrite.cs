/*
 * Checks a compass drawing: every instance is a check area that latches isHit once an object
 * tagged as a target enters it, and the MAIN instance clears the stage when every area in
 * checkArea has latched. The MAIN instance also sets the compass centre of mass to
 * CalcManager.mVector3Zero in Awake, and each frame it extends the trail's lifetime by that
 * frame's delta so drawn points keep pace and do not fade.
 */
using UnityEngine;

/// <summary>
/// コンパスで書く処理
/// </summary>
public class Stage_CompassWrite : MonoBehaviour
{
  // 描き切ったか
  private bool isHit;

  // メイン処理フラグ
  [SerializeField, Header("メイン処理")]
  private bool MAIN;

  // チェック
  [Header("メイン処理")]
  [SerializeField]
  private Stage_CompassWrite[] checkArea;

  // コンパス
  [Header("コンパス")]
  [SerializeField]
  private Rigidbody compass;

  // 線
  [SerializeField, Header("コンパス線")]
  private TrailRenderer compassLine;

  // Use this for initialization
  private void Awake()
  {
    // メイン処理なら、中心を変更
    if (MAIN)
    {
      // 中心を初期化する
      compass.centerOfMass = CalcManager.mVector3Zero;
    }
  }

  private void Update()
  {
    // メイン
    if (MAIN)
    {
      // 線が残り続ける
      compassLine.time += Time.deltaTime;

      if (CheckClear())
      {
        // クリアフラグを立てる
        SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
      }
    }
  }

  /// <summary>
  /// クリアしたか確認
  /// </summary>
  private bool CheckClear()
  {
    for (int i = 0; i < checkArea.Length; i++)
    {
      // あたっていないなら
      if (!checkArea[i].isHit)
      {
        return false;
      }
    }
    return true;
  }

  // Trigger にObjectが入ったとき
  public void OnTriggerEnter(Collider _col)
  {
    // 線のオブジェクトなら
    if(_col.tag == Challenge_Data.TAG_TARGET)
    {
        // Never reset, so an area stays counted once the line has touched it.
        isHit = true;
    }
  }
}
