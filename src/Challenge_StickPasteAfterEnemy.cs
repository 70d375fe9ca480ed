/*
 * Holds the enemies frozen until every mTarget has fallen, then lets them move, and decides the
 * result once the enemy manager reports all enemies destroyed: clear if the targets had all
 * fallen, failure otherwise. All checks run only on frames when the stage manager reports
 * everything at rest.
 */
using UnityEngine;
using MyScriptableObject;

/// <summary>
/// くっつきアフター　敵本体
/// </summary>
public class Challenge_StickPasteAfterEnemy : MonoBehaviour
{
  // クリアフラグ
  private int mFallNum;
  private bool mAllFallFlg;

  // 目標地点
  [SerializeField]
  private Challenge_Object[] mTarget;

  // 落ちた判定の回転角度
  [SerializeField]
  private Vector3 mFallRot;

  private void Start()
  {
    // 初期化
    mAllFallFlg = false;

    // 敵の移動停止
    SingletonCustom<Challenge_EnemyManager>.Instance.SetFreezeFlg(true);
  }

  private void Update()
  {
    // すべて静止したか
    if (!SingletonCustom<Challenge_StageManager>.Instance.IsAllStop()) return;

    // 倒れた数を数える
    mFallNum = 0;
    // A target counts as fallen when any axis angle lies from mFallRot to 360 minus mFallRot; with
    // mFallRot.x of 45, an x of 45 to 315 counts. The count restarts each settled frame, and an
    // empty mTarget counts as all fallen.
    for (int i = 0; i < mTarget.Length; i++)
    {
      // 目標地点が落ちたか
      if ((mTarget[i].transform.GetNegativeNumberRotation().x >= mFallRot.x  && mTarget[i].transform.GetNegativeNumberRotation().x <= 360f - mFallRot.x)
          || (mTarget[i].transform.GetNegativeNumberRotation().y >= mFallRot.y && mTarget[i].transform.GetNegativeNumberRotation().y <= 360f - mFallRot.y)
          || (mTarget[i].transform.GetNegativeNumberRotation().z >= mFallRot.z && mTarget[i].transform.GetNegativeNumberRotation().z <= 360f - mFallRot.z))
      {
        mFallNum++;
      }
    }

    // すべて落ちたか
    if (mFallNum >= mTarget.Length)
    {
      // Update never clears mAllFallFlg once it is set, even if a target is later counted as
      // standing.
      Debug.Log("if (mFallNum >= mTarget.Length) ");
      // クリアフラグを立てる
      mAllFallFlg = true;

      // 敵の移動を開始
      SingletonCustom<Challenge_EnemyManager>.Instance.SetFreezeFlg(false);
    }

    // すべての敵が停止したか
    if (SingletonCustom<Challenge_EnemyManager>.Instance.IsAllEnemyDestroy())
    {
      // クリアフラグが立っているか
      if (mAllFallFlg)
      {
        // クリア - ゲームクリアフラグを上げる
        SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
      }
      else
      {
        Debug.Log("プレイヤー負け");
        // 失敗フラグを立てる
        SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
      }
    }
  }
}
