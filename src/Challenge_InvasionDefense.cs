/*
 * Runs a defense challenge in which invaders move toward MOVE_ANCHOR and the player must disable
 * all of them. The instance with MAIN_PROCESSING set only judges: once the player's eraser is
 * stopped or standing by and every entry in mObject reports IsIncapacitated, the stage clears.
 * Every other instance is an invader that keeps pushing and turning toward the anchor until it
 * drops or tips. Both roles pause until the game starts when START_WAIT is set, and after the
 * stage ends.
 */
using UnityEngine;

public class Challenge_InvasionDefense : MonoBehaviour
{

    [SerializeField] private bool MAIN_PROCESSING;

    public Challenge_InvasionDefense[] mObject;

    [SerializeField] private Transform MOVE_ANCHOR;

    [SerializeField] private float MOVE_SEED;

    [SerializeField] private Challenge_Object mChallengeObject;

    private bool mIncapacitated;

    [SerializeField] private float CHECK_ROT_RANGE;

    [SerializeField] private bool START_WAIT;
    [SerializeField] private Vector3 posDef;

    void Start()
    {
        if (!MAIN_PROCESSING)
        {
            // Lowers the center of mass 0.05 below the pivot and records the start position, whose
            // y is the reference for the ground check below.
            gameObject.rigidbody.centerOfMass = Vector3.down * 0.05f;
            posDef = transform.position;
        }
    }

    void Update()
    {
		if ((START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()) ||
           (SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() ||
           SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() ||
           SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()))
        {
            return;
        }

        if (MAIN_PROCESSING)
        {
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsStop() ||
                SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsStandby())
            {
                int i;
                // Returns at the first invader still active; an empty mObject clears as soon as
                // the eraser stops.
                for (i = 0; i < mObject.Length; i++)
                {
                    if (!mObject[i].IsIncapacitated())
                    {
                        return;
                    }
                }
                SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
            }
        }
        else
        {
            if (!mIncapacitated &&
                SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg())
            {
                CalcManager.mCalcVector3 = Vector3.Normalize( MOVE_ANCHOR.position - transform.position );
                // y is zeroed after normalizing, so the push is horizontal and shorter than 1 when
                // the anchor sits at a different height.
                CalcManager.mCalcVector3.y = 0.0f;

                // Tops up only when speed falls below MOVE_SEED, replacing the whole velocity
                // including its vertical part; faster motion, such as from a hit, is left alone.
                if (Vector3.Distance( rigidbody.velocity, CalcManager.mVector3Zero ) < MOVE_SEED)
                {
                    rigidbody.velocity = CalcManager.mCalcVector3 * MOVE_SEED;
                }

                // A drop is checked first; otherwise the pose is judged only within 0.05 of the
                // start height, so a raised invader is neither judged nor turned.
                if (mChallengeObject.IsDrop())
                {
                    mIncapacitated = true;
                }
                else if (transform.position.y <= posDef.y + 0.05f)
                {
                    // 直立のチェックをする
                    if (CalcManager.ChackRange( TransformExtension.GetNegativeNumberRotation( transform ).z, 180.0f, CHECK_ROT_RANGE ) )
                    {
                        mIncapacitated = true;
                    }
                    else
                    {
                        // Keeps the current x and z angles and moves only yaw 10% of the way
                        // toward the anchor each frame.
                        CalcManager.mCalcVector3 = transform.rotation.eulerAngles;
                        CalcManager.mCalcVector3.y = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation( MOVE_ANCHOR.position - transform.position ), 0.1f ).eulerAngles.y;
                        transform.rotation = Quaternion.Euler( CalcManager.mCalcVector3 );
                    }
                }
            }
        }
    }

    public bool IsIncapacitated()
    {
        return mIncapacitated;
    }

    private void OnDrawGizmos()
    {
        if (!MAIN_PROCESSING)
        {
            Gizmos.color = Color.red;
            // Draws the center of mass set in Start as a red sphere, converted to world space.
            Gizmos.DrawSphere( transform.position + transform.rotation * gameObject.rigidbody.centerOfMass, 0.1f );
        }
    }
}
