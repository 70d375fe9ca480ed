/*
 * Builds toggling floor panels: each instance flips its isHit flag and its sprites' colour when
 * the player enters its trigger. The instance flagged MAIN clears the stage once the player has
 * stopped and every panel in panelList has isHit set. isCanCheck is cleared on each flip and set
 * again only while the player manager reports standby, so one move toggles a panel at most once.
 */
using UnityEngine;

/// <summary>
/// 囚人リバース処理
/// </summary>
public class Stage_ChangePanelReverce : MonoBehaviour
{
  // メイン処理フラグ
  [SerializeField, Header("メインフラグ")]
  private bool MAIN;

  // パネルリスト
  [SerializeField, Header("パネルリスト")]
  private Stage_ChangePanelReverce[] panelList;

  // ヒットフラグ
  [Header("ヒットフラグ")]
  [SerializeField]
  private bool isHit;

  // パネル
  [Header("パネル")]
  [SerializeField]
  private tk2dSprite[] panels;

  // 発光色
  [Header("色")]
  [SerializeField]
  private Color[] colors = { Color.gray, Color.white };

  // 当たり判定を行うか
  private bool isCanCheck = true;

  // Use this for initialization
  private void Start()
  {
    // The starting colour follows the serialized isHit: colors[0] (gray by default) when set,
    // colors[1] (white) when not.
    for (int i = 0; i < panels.Length; i++)
    {
      if (isHit)
      {
        panels[i].color = colors[0];
      }
      else
      {
        panels[i].color = colors[1];
      }
    }
  }
  
  // Update is called once per frame
  private void Update()
  {
    // メイン処理か
    if (MAIN)
    {
      // プレイヤーが止まっているか
      if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStop())
      {
        // クリア条件を満たしているか
        if (CheckClear())
        {
          // クリアフラグを立てる
          SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
      }
    }

    // プレイヤーが待機状態なら、踏んでいい
    if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStandby())
    {
      isCanCheck = true;
    }
  }

  /// <summary>
  /// クリアしたか確認
  /// </summary>
  private bool CheckClear()
  {
    // Reads isHit on the other instances directly; an empty panelList passes, which clears the
    // stage as soon as the player stops.
    for (int i = 0; i < panelList.Length; i++)
    {
      // 色 白か
      if (!panelList[i].isHit)
      {
        return false;
      }
    }
    return true;
  }

  // Trigger にObjectが入ったとき
  public void OnTriggerEnter(Collider _col)
  {
    // 当たり判定はできるか
    if (!isCanCheck) return;

    if (Challenge_Data.TAG_PLAYER == _col.tag)
    {
      // 色に応じてフラグを切り替える
      isHit = !isHit;
      // 当たらないようにする
      isCanCheck = false;

      for (int i = 0; i < panels.Length; i++)
      {
        // 色を切り替え
        if (isHit)
        {
          panels[i].color = colors[0];
        }
        else
        {
          panels[i].color = colors[1];
        }
      }
    }
  }

  // Trigger にObjectが離れたとき
  public void OnTriggerExit(Collider _col)
  {

  }
}
