/*
 * Deactivates hideObj on a trigger or collision contact with an object whose tag is enabled by
 * IS_TARGET, IS_PLAYER or IS_OBJECT. Trigger callbacks read the collider's tag, collision
 * callbacks the touched object's tag, and nothing here reactivates it.
 */
using UnityEngine;

public class Challenge_HitHide : MonoBehaviour
{
    [SerializeField]
    [Header("ターゲットとの衝突")] private bool IS_TARGET = true;

    [SerializeField]
    [Header("プレイヤーとの衝突")] private bool IS_PLAYER;

    [SerializeField]
    [Header("オブジェクトとの衝突")] private bool IS_OBJECT;
    [SerializeField]
    [Header("Hideオブジェクト")] private GameObject hideObj;

    void OnTriggerEnter(Collider other)
    {
        if ((other.tag == Challenge_Data.TAG_TARGET && IS_TARGET) ||
            (other.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER) ||
            (other.tag == Challenge_Data.TAG_OBJECT && IS_OBJECT))
        {
            hideObj.SetActive(false);
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if ((other.transform.tag == Challenge_Data.TAG_TARGET && IS_TARGET) ||
            (other.transform.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER) ||
            (other.transform.tag == Challenge_Data.TAG_OBJECT && IS_OBJECT))
        {
            hideObj.SetActive(false);
        }
    }
}
