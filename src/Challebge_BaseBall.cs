/*
 * Keeps a baseball count, with strikes, balls and outs shown as rows of GameObjects whose active
 * entries are the count, and turns each finished shot into a strike or a ball from what mBallCheck
 * reports. Update only works while the game has started and is neither cleared nor failed. A shot
 * is scored once, when the player's eraser stops or the ball leaves the desk. mCountCheckFlg then
 * blocks more scoring until the eraser returns to standby, which re-arms it and resets mBallCheck.
 * Each of the three rows must have at least one entry, since Update reads their last ones.
 */
using UnityEngine;
using MyScriptableObject;

/// <summary>
/// チャレンジ　野球
/// </summary>
public class Challebge_BaseBall : MonoBehaviour
{
  // ボール
  [UnityEngine.SerializeField, Header("ボールチェック")]
  private BaseBall_BaseBallCheck mBallCheck;
  
  // ストライクカウント
  [Header("ストライクカウント")]
  [SerializeField]
  private GameObject[] mStrikeCount;

  // ボールカウント
  [SerializeField, Header("ボールカウント")]
  private GameObject[] mBallCount;

  // アウトカウント
  [Header("アウトカウント")]
  [SerializeField]
  private GameObject[] mOutCount;

  // カウントを調べているか
  private bool mCountCheckFlg;

  /// <summary>
  /// Setting mCountCheckFlg here means nothing is scored before the first standby; the out row is
  /// left as it was placed in the scene.
  /// </summary>
  private void Start()
  {
    // 要素を非表示
    for (int i = 0; i < mStrikeCount.Length; i++)
    {
      mStrikeCount[i].SetActive(false);
    }

    // 要素を非表示
    for (int i = 0; i < mBallCount.Length; i++)
    {
      mBallCount[i].SetActive(false);
    }

    // カウントを調べる
    mCountCheckFlg = true;
  }
  
  // Update is called once per frame
  private void Update()
  {
    // プレイヤーは操作中ではないか
    if (SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() == false
        || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() == true
        || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() == true)
    {
      return;
    }

    // プレイヤーのけしごむが止まったか、机から落ちたか
    if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop()
        || mBallCheck.IsBallOutDesk())
    {
      // カウントを調べる
      if (!mCountCheckFlg)
      {
        // ボールが机から落ちたか
        if(mBallCheck.IsBallOutDesk() == true)
        {
          // ゲームセットか
          if(mBallCheck.IsGameSet() == true)
          {
            // ゲーム失敗フラグを上げる
            SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
          }
          // ストライクか
          else if(mBallCheck.IsStrike() == true)
          {
            AddStrikeCount();
          }
          // ファールか
          else if (mBallCheck.IsFoul() == true)
          {
            // A foul adds a strike but never the third one; see AddStrikeCount.
            AddStrikeCount(true);
          }
          // 空振りか
          else if (mBallCheck.IsWhiffFlg() == true)
          {
            AddStrikeCount();
          }
          // ボールか
          else if (mBallCheck.IsBall() == true)
          {
            AddBallCount();
          }
          else
          {
            // A ball that left the desk with none of the checks set also counts as a ball.
            AddBallCount();
          }
        }
        else
        {
          // The eraser stopped while the ball is still on the desk, which is scored as a ball.
          AddBallCount();
        }
        
        // ストライクカウントにスリーストライクが表示されているか
        if (mStrikeCount[mStrikeCount.Length - 1].activeSelf == true)
        { 
          // アウトカウントにスリーアウトが表示されているか
          if (mOutCount[mOutCount.Length - 1].activeSelf == true)
          {
            // ゲームクリアフラグを上げる
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
          }
          else
          {
            // ひとつ増やす
            for (int i = 0; i < mOutCount.Length; i++)
            {
              // Outs fill from the first hidden slot, so the stage clears on the strikeout that
              // comes after the last out slot is already lit.
              if(mOutCount[i].activeSelf == false)
              {
                mOutCount[i].SetActive(true);
                break;
              }
            }
            // ストライクを非表示
            for (int i = 0; i < mStrikeCount.Length; i++)
            {
              // Strikes and balls reset for the next batter; hiding the balls here also keeps the
              // four-ball check below from failing the stage on this frame.
              mStrikeCount[i].SetActive(false);
            }
            // ボールを非表示
            for (int i = 0; i < mBallCount.Length; i++)
            {
              mBallCount[i].SetActive(false);
            }
          }
        }

        // ボールカウントにフォアボールが表示されているか
        if (mBallCount[mBallCount.Length - 1].activeSelf == true)
        {
          // 失敗フラグを上げる
          SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
        }
        // カウントしない
        mCountCheckFlg = true;
      }
    }

    // けしごむが待機状態か
    if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStandby())
    {
      // 衝突回数を見て、アウトかゲームを進める
      // カウントを調べる
      mCountCheckFlg = false;
      // フラグをリセット
      mBallCheck.FlgReset();
    }
  }

  /// <summary>
  /// ストライクカウントを加算
  /// </summary>
  public void AddStrikeCount(bool _foul = false)
  {
    // ストライクカウントを数える
    for (int i = 0; i < mStrikeCount.Length; i++)
    {
      // 非表示なら、表示する
      if (mStrikeCount[i].activeSelf == false)
      {
        mStrikeCount[i].SetActive(true);
        break;
      }

      // ファールなら、スリーストライクに表示しない
      if(_foul && i == 1)
      {
        // With a foul the loop stops after checking slot 1: strikes [on, off, off] become [on, on,
        // off], but a second foul finds slot 1 lit and breaks before slot 2, so fouls never make
        // the third strike.
        break;
      }
    }
  }

  /// <summary>
  /// ボールカウントを加算
  /// </summary>
  public void AddBallCount()
  {
    // ボールカウントを数える
    for (int i = 0; i < mBallCount.Length; i++)
    {
      // 非表示なら、表示する
      if (mBallCount[i].activeSelf == false)
      {
        // Balls fill from the first hidden slot; a full row adds nothing.
        mBallCount[i].SetActive(true);
        break;
      }
    }
  }
}
