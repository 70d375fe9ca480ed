/*
 * Clears the stage when a player-tagged collider stays in this trigger while the player's eraser
 * is stopped and targetObj has been knocked over.
 */
using UnityEngine;

public class Challenge_KnockDownAndGoal : MonoBehaviour {

    [SerializeField]
    [Header("目標オブジェクト")] private GameObject targetObj;

    /// <summary>
    /// スティックが倒れているかどうか
    /// </summary>
    private bool IsStickKnockDown()
    {
        // Standing means both x and z from GetNegativeNumberRotation are below 45 or above 315;
        // any value from 45 to 315 on either axis counts as knocked down.
        if ((TransformExtension.GetNegativeNumberRotation(targetObj.transform).x < 45 || TransformExtension.GetNegativeNumberRotation(targetObj.transform).x > 315) &&
            (TransformExtension.GetNegativeNumberRotation(targetObj.transform).z < 45 || TransformExtension.GetNegativeNumberRotation(targetObj.transform).z > 315))
        {
            return false;
        }
        return true;
    }

    void OnTriggerStay( Collider _col )
    {
        if (_col.tag == Challenge_Data.TAG_PLAYER)
        {
            Debug.Log( "プレイヤー接触" );
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsStop())
            {
                Debug.Log( "プレイヤー接触" );
                if (IsStickKnockDown())
                {
                    Debug.Log( "クリア" );
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }
            }
        }
    }
}
