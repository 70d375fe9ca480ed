/*
 * Works as the clear switch: when an object tagged "MyPack" enters the trigger, it snaps mSwich to
 * the anchor's local position, plays the effect and two switch sounds, and sets the stage cleared.
 * Other objects only produce the log line, and nothing blocks a repeat, so each entry does it
 * again.
 */
using UnityEngine;

/// <summary>
/// チャレンジルーレット　スイッチ
/// </summary>
public class Challenge_WorldSpin_Switch : MonoBehaviour
{
  // スイッチ
  [Header("スイッチ")]
  [SerializeField]
  private Transform mSwich;

  // スイッチアンカー
  [SerializeField, Header("スイッチアンカー")]
  private Transform mSwichAnchor;

  // スイッチエフェクト
  [SerializeField, Header("スイッチエフェクト")]
  private ParticleSystem mSwichEffect;

  // Trigger にObjectが入ったとき
  private void OnTriggerEnter(Collider other)
  {
    Debug.Log("クリア : " + other.gameObject.tag);

    // プレイヤーか
    if (other.gameObject.tag != "MyPack") return;

    // スイッチを押した状態にする
    mSwich.localPosition = mSwichAnchor.localPosition;
    // エフェクトの再生
    mSwichEffect.Play();

    // スイッチの音を再生する
    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.SWITCH_PUSH, false, 0f, 1f, 1f);
    // スイッチの音を再生する
    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.SWITCH_PUSH_EFFECT, false, 0f, 1f, 1f);
    // ゲームクリア
    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
  }
}
