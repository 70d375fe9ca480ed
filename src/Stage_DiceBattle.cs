/*
 * Runs a dice duel against enemyDice. Once the challenge is in progress, a random delay of 0.5 to
 * 0.75 s passes and the enemy die gets one random impulse and spin. When both the player's die and
 * the enemy die have stopped, the face each shows is read from its Euler angles, and the stage
 * clears only if the player's face is higher. isClearCheck makes that comparison happen once, so a
 * tie or a loss stands.
 */
using UnityEngine;

public class Stage_DiceBattle : MonoBehaviour
{
  // 敵のサイコロ
  [Header("敵のサイコロ")]
  [SerializeField]
  private Challenge_Object enemyDice;

  // 当った位置チェック
  private float checkRotRange = 30f;

  // 敵が弾くまでの時間
  private float enemyShotDelay;
  private bool isEnemyShot;

  // クリア判定チェックしたか
  private bool isClearCheck;

  private void Awake()
  {
    // Rolled once; it only counts down while the challenge is in progress.
    enemyShotDelay = Random.Range(0.5f, 0.75f);
  }

  // Update is called once per frame
  private void Update()
  {
    if(!Scene_Challenge.IsDuringGame())
    {
      return;
    }

    if (!isEnemyShot)
    {
      enemyShotDelay -= Time.deltaTime;
      if (enemyShotDelay <= 0f)
      {
        Vector3 shotForce;
        shotForce.x = Random.Range(-0.1f, 0.1f);
        shotForce.y = 0f;
        // The impulse pushes the die toward negative z with a little sideways jitter, plus a spin
        // about y.
        shotForce.z = Random.Range(-0.3f, -0.5f);
        Vector3 spin;
        spin.x = 0f;
        spin.y = Random.Range(0.5f, 0.75f);
        spin.z = 0f;
        enemyDice.rigidbody.AddForce(shotForce, ForceMode.Impulse);
        enemyDice.rigidbody.AddTorque(spin, ForceMode.Impulse);
        Debug.Log("弾く");
        isEnemyShot = true;
      }
    }
    else if (!isClearCheck)
    {
      // プレイヤーと敵のサイコロが止まっているか
      if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStop() && enemyDice.IsStop())
      {
        isClearCheck = true;

        // プレイヤーの出目が敵より大きいか
        if (CheckPoint(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().transform.rotation.eulerAngles)
          > CheckPoint(enemyDice.transform.rotation.eulerAngles))
        {
          SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
      }
    }
  }

  // 回転角から得点を確認する
  private int CheckPoint(Vector3 _rot)
  {
    // 1
    if (_rot.x <= 0f + checkRotRange || _rot.x >= 360f - checkRotRange)
    {
      // Faces are tested in order from 1 to 6 within checkRotRange (30 degrees) of each angle, and
      // the first match wins; y is ignored. With x near 0 or 360, a z near 0, 90, 180 or 270 gives
      // 1, 3, 6 or 4, while x near 90 gives 2 and x near 270 gives 5 whatever z is.
      if (_rot.z <= 0f + checkRotRange || _rot.z >= 360f - checkRotRange)
      {
        return 1;
      }
    }
    
    // 2
    if (_rot.x <= 90f + checkRotRange && _rot.x >= 90f - checkRotRange)
    {
      return 2;
    }
    
    // 3
    if (_rot.x <= 0f + checkRotRange || _rot.x >= 360f - checkRotRange)
    {
      if (_rot.z <= 90f + checkRotRange && _rot.z >= 90f - checkRotRange)
      {
        return 3;
      }
    }
    
    // 4
    if (_rot.x <= 0f + checkRotRange || _rot.x >= 360f - checkRotRange)
    {
      if (_rot.z <= 270f + checkRotRange && _rot.z >= 270f - checkRotRange)
      {
        return 4;
      }
    }

    // 5
    if (_rot.x <= 270f + checkRotRange && _rot.x >= 270f - checkRotRange)
    {
      return 5;
    }

    // 6
    if (_rot.x <= 0f + checkRotRange || _rot.x >= 360f - checkRotRange)
    {
      if (_rot.z <= 180f + checkRotRange && _rot.z >= 180f - checkRotRange)
      {
        return 6;
      }
    }

    // Any other pose, such as x = 45, scores 0 and loses to every face.
    return 0;
  }
}
