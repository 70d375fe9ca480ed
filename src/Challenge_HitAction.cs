/*
 * When an object with the player tag touches this one, through a trigger or a collision, a single
 * reaction runs. It plays the effect, frees the target rigidbody when the flag is set, stops the
 * move path and disables direction control. Each part is skipped when its reference is unset.
 */
using UnityEngine;

public class Challenge_HitAction : MonoBehaviour {
    [SerializeField, Header("対象リジッドボディ")]
    bool IS_DISABLE_KINEMATIC;
    [SerializeField, Header("対象リジッドボディ")]
    Rigidbody targetRidgid = null;
    [SerializeField, Header("移動停止")]
    Challenge_MovePath movePath = null;
    [SerializeField, Header("再生エフェクト")]
    ParticleSystem particleSystem = null;
    [SerializeField, Header("方向制御停止")]
    Challenge_DirControl dirControl = null;
    [SerializeField, Header("加算移動力")]
    Vector3 addVelosity = Vector3.zero;

    void OnTriggerEnter(Collider _col)
    {
        // Trigger and collision contacts share Action, so either collider setup works, and each
        // new contact runs it again.
        if (_col.gameObject.tag == Challenge_Data.TAG_PLAYER)
        {
            Action();
        }
    }
    void OnCollisionEnter(Collision _col)
    {
        if (_col.gameObject.tag == Challenge_Data.TAG_PLAYER)
        {
            Action();
        }
    }

    void Action()
    {
        // エフェクト再生
        if (particleSystem != null)
        {
            // The isPlaying check keeps a repeated hit from restarting an effect that is already
            // running.
            if (!particleSystem.isPlaying)
            {
                particleSystem.Play();
            }
        }
        // 対象ボディ操作可能
        if (targetRidgid != null && IS_DISABLE_KINEMATIC)
        {
            // Frees the body: the kinematic setting the flag is named for, and every constraint.
            targetRidgid.isKinematic = false;
            targetRidgid.constraints = RigidbodyConstraints.None;
        }
        // 移動停止
        if (movePath != null)
        {
            movePath.Stop(false);
        }
        // 方向制御停止
        if (dirControl != null)
        {
            dirControl.enabled = false;
        }   
    }
}
