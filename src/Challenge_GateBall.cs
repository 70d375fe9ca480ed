/*
 * Checks that a ball passes a chain of gates in order and ends the round when a watched target
 * tips over. One instance with MAIN_PROCESS set polls the IsPass flags of mGate each frame,
 * keeping in mGateNo the index of the next gate expected. The gate instances raise their own flag
 * from OnTriggerStay when a player-tagged collider is inside. Passing a later gate before an
 * earlier one fails the stage, and the target's tilt then decides clear or failure.
 */
using UnityEngine;

public class Challenge_GateBall : MonoBehaviour {

    [SerializeField] private bool MAIN_PROCESS;

    [SerializeField] private bool GATE_PROCESS;

    public Challenge_GateBall[] mGate;

    public GameObject mTarget;
    private int mGateNo;

    [SerializeField] private bool STOP_FLG;

    /// <summary>
    /// Once set, this flag is never cleared here, so a gate keeps reporting a pass for the rest of
    /// the round.
    /// </summary>
    private bool mPassFlg;

    public bool IsPass()
    {
        return mPassFlg;
    }

    private void Awake()
    {
        
    }

    private void Update()
    {
        // メイン処理
        if (MAIN_PROCESS)
        {
            // ゲート通過確認
            int i;
            // Gates are scanned in index order, so several gates passed in one frame advance
            // mGateNo together: with gates 0 and 1 passed and mGateNo 0 it ends at 2, while gate 2
            // passed with mGateNo 1 and gate 1 unpassed fails.
            for (i = 0; i < mGate.Length; i++)
            {
                if (mGate[i].IsPass())
                {
                    // 抜いた
                    if (i > mGateNo)
                    {
                        Debug.Log( "失敗" );

                        SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed( true );
                    }

                    // 通過した場合
                    if (i == mGateNo)
                    {
                        // 通過タイミングを更新
                        mGateNo++;

                    }
                }
            }

            // ターゲットの傾き結果で終了
            if (!((TransformExtension.GetNegativeNumberRotation( mTarget.transform ).x < 65 || TransformExtension.GetNegativeNumberRotation( mTarget.transform ).x > 295) &&
                (TransformExtension.GetNegativeNumberRotation( mTarget.transform ).z < 65 || TransformExtension.GetNegativeNumberRotation( mTarget.transform ).z > 295)))
            {
                // Reached only when the target is not upright, meaning its x or z value from
                // GetNegativeNumberRotation lies from 65 to 295. The outcome is then set again
                // every frame.
                Debug.Log( "mGateNo = " + mGateNo );

                // 最後のゲートを通過していて、自分が順番にゲートを通っていたら
                if (mGateNo >= mGate.Length)
                {
                    // ゲームクリア
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
                }
                else
                {
                    // ゲームオーバー
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed( true );
                }
            }
        }
    }

    private void OnTriggerStay( Collider other )
    {
        // With STOP_FLG set, a pass counts only while the touching Challenge_Player reports
        // IsStop. The same test is made on the collider's parent and on the collider itself, so a
        // player tag on either sets the flag.
        if (STOP_FLG)
        {
            if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER &&
                other.transform.parent.GetComponent<Challenge_Player>().IsStop())
            {
                mPassFlg = true;
            }
        }
        else
        {
            if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER)
            {
                mPassFlg = true;
            }
        }

        if (STOP_FLG)
        {
            if (other.transform.tag == Challenge_Data.TAG_PLAYER &&
                other.transform.GetComponent<Challenge_Player>().IsStop())
            {
                mPassFlg = true;
            }
        }
        else
        {
            if (other.transform.tag == Challenge_Data.TAG_PLAYER)
            {
                mPassFlg = true;
            }
        }
    }
}
