/*
 * Plays the cup-in effect the first time an object tagged as the player enters this trigger, and
 * the cup-in sound on every such entry, since isEffectPlay is only ever set to true.
 */
using UnityEngine;
using MyScriptableObject;

public class Challenge_GolfOnDesk : MonoBehaviour
{
  // カップインエフェクト
  [Header("カップインエフェクト")]
  [SerializeField]
  private ParticleSystem cupInEffect;

  // エフェクトが再生済みか
  private bool isEffectPlay;

  // Trigger に入った時
  private void OnTriggerEnter(Collider _col)
  {
    if (_col.tag == Challenge_Data.TAG_PLAYER)
    {
      if (!isEffectPlay)
      {
        isEffectPlay = true;
        cupInEffect.Play();
      }

      SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.CUP_IN, false, 0f, 1f, 1f);
    }
  }
}
