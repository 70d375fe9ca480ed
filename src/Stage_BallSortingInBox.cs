/*
 * Counts distinct objects entering this box's trigger and clears the stage once CLEAR_NEED_NUM
 * have entered; a player entry, or an object not listed in targetObjs, records a failed attempt.
 */
using UnityEngine;
using System.Collections.Generic;  // 入れますよ～使うんだから

public class Stage_BallSortingInBox : MonoBehaviour
{
  /// <summary>
  /// Static, so every box in the scene adds to one total, and each box's Start resets it.
  /// </summary>
  private static int inNum;

  // 標的のオブジェクト
  [Header("標的オブジェクト")]
  [SerializeField]
  private GameObject[] targetObjs;

  // クリアに必要な数
  [SerializeField, Header("クリア数")]
  private int CLEAR_NEED_NUM = 4;
  
  /// <summary>
  /// Kept per box, so an object that enters the same box again is counted once.
  /// </summary>
  private List<GameObject> inObjs = new List<GameObject>();

  void Start()
  {
    inNum = 0;
  }

  void Update()
  {
  }

  public void OnTriggerEnter(Collider _col)
  {
    if (_col.tag == Challenge_Data.TAG_PLAYER)
    {
      Debug.Log("プレイヤーが入った");
      // The player is no ball: it fails the attempt and is not counted.
      SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
      return;
    }

    // 標的オブジェクトと同じものか
    if (!CheckTargetObj(_col.gameObject))
    {
      // No return follows, so a non-target object is still counted below after the failure is
      // recorded.
      Debug.Log("違うボールを入れた = " + _col.gameObject);
      SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
    }

    for (int i = 0; i < inObjs.Count; i++)
    {
      if(inObjs[i] == _col.gameObject)
      {
        return;
      }
    }

    // リストに保存
    inObjs.Add(_col.gameObject);

    // 数えて
    inNum++;

    // クリアに必要な数か
    if(inNum >= CLEAR_NEED_NUM)
    {
      // クリアフラグを立てる
      SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
    }
  }

  /// <summary>
  /// 標的オブジェクトか確認
  /// </summary>
  private bool CheckTargetObj(GameObject _obj)
  {
    // 全部の標的を調べる
    for (int i = 0; i < targetObjs.Length; i++)
    {
      // 同じなら
      if(targetObjs[i] == _obj)
      {
        return true;
      }
    }

    return false;
  }
}
