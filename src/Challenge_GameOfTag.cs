/*
 * Drives one counter-shot per turn for this object's rigidbody in a tag challenge. Update acts
 * only while the stage reports the enemy's turn, the eraser from GetMyEraser(-1) has stopped and
 * the enemy is not yet stopped. It launches once toward that eraser and then watches mEnemy. A
 * stop with a negative stock count, a drop or a death clears the stage; a stop with stock left
 * re-arms the shot. A collision with any player-tagged object fails the stage.
 */
using UnityEngine;

public class Challenge_GameOfTag : MonoBehaviour
{

    [SerializeField] private Challenge_Enemy mEnemy;
    private bool mShotFlg;

    private float TARGET_DIR_TILT = 0.10471976f;

    private void Update()
    {
        if (SingletonCustom<Challenge_StageManager>.Instance.IsEnemy() &&
            SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsStop() &&
            !SingletonCustom<Challenge_StageManager>.Instance.IsEnemyStop())
        {
            // mShotFlg stays true until mEnemy reports a stop, so this block runs once per turn
            // even though Update runs every frame.
            if (!mShotFlg)
            {
                CalcManager.mCalcFloat = 8.823529f;

                CalcManager.mCalcVector3 = Vector3.Normalize( SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).transform.position - transform.position ) * CalcManager.mCalcFloat;

                // Vector3 is a struct, so dir holds its own copy; mCalcVector3 stays unrotated and
                // is the source for both rotated components below.
                Vector3 dir = CalcManager.mCalcVector3;

                CalcManager.mCalcFloat = Random.Range( -TARGET_DIR_TILT, TARGET_DIR_TILT );

                // Rotates the shot about the y axis by the random angle, which Mathf.Cos and
                // Mathf.Sin read as radians; at angle 0, dir stays the straight-at-eraser vector
                // of length 8.823529.
                dir.x = CalcManager.mCalcVector3.x * Mathf.Cos( CalcManager.mCalcFloat ) - CalcManager.mCalcVector3.z * Mathf.Sin( CalcManager.mCalcFloat );
                dir.z = CalcManager.mCalcVector3.x * Mathf.Sin( CalcManager.mCalcFloat ) + CalcManager.mCalcVector3.z * Mathf.Cos( CalcManager.mCalcFloat );
                dir.y = 0.0f;

                rigidbody.velocity = dir;

                // Reuses the shared scratch vector as a pure y spin; with the eraser at the same
                // height the shot length is 8.823529, so the angular velocity is about (0, -35.3,
                // 0).
                CalcManager.mCalcVector3.y = CalcManager.Length( CalcManager.mVector3Zero, dir );
                CalcManager.mCalcVector3.x = 0.0f;
                CalcManager.mCalcVector3.z = 0.0f;

                rigidbody.angularVelocity = CalcManager.mCalcVector3 * -4.0f;

                // Called right after launch, before mEnemy.IsStop is read below in the same frame.
                mEnemy.STATE_STOP_CHECK();

                mShotFlg = true;

            }

            if (mEnemy.IsStop())
            {
                // A stock count below zero ends the stage as cleared; otherwise the stage is told
                // the enemy has stopped and the shot is re-armed for the next turn.
                if (SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum( 0 ) < 0)
                {

                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );

                }
                else
                {
                    SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg( true );

                    mShotFlg = false;
                }
            }

            // Checked every frame of the turn, separately from the stop result, so a drop or death
            // also clears.
            if (mEnemy.IsDropDecision() ||
                mEnemy.IsDeath())
            {
                SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
            }
        }
    }

    private void OnCollisionEnter( Collision col )
    {
        // Fails on any player-tagged contact, whether or not it is the enemy's turn.
        if (col.gameObject.tag == Challenge_Data.TAG_PLAYER)
        {
            Debug.Log( "失敗" );

            SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed( true );
        }
    }
}
