/*
 * Spawns enemies as children of this object in three waves, each using its own prefab from
 * gameObj, while the game has started, is not paused and the stage is neither failed nor cleared.
 * Wave progress lives in static fields shared with Jump_Enemy. This script counts spawns in
 * nEnemyNum, each enemy adds to nOverEnemyNum when it passes its limit, and the enemies advance
 * nCreateState and reset both counters once a wave's quota has passed. Because the fields are
 * static, only one set of counts exists at a time, and Start resets it.
 */
using UnityEngine;

public class Game2D_Jump : MonoBehaviour
{
    [Header("移動開始遅延時間")]
    [SerializeField]
    private float START_DELAY;
    private float startDelay;
    [Header("敵オブジェクト")]
    [SerializeField]
    public GameObject[] gameObj;
    [Header("敵連続生成間隔時間")]
    [SerializeField]
    public int CREATE_INTERVAL;
    [Header("最終敵連続生成間隔時間")]
    [SerializeField]
    public int FINAL_CREATE_INTERVAL;
    [Header("敵の数")]
    [SerializeField]
    public int[] ENMEY_NUM_MAX;

    /// <summary>
    /// Per-wave quotas copied from ENMEY_NUM_MAX, so Start needs that array to hold at least three
    /// entries.
    /// </summary>
    public static int nEnmeyNum1;
    public static int nEnmeyNum2;
    public static int nEnmeyNum3;

    /// <summary>
    /// Current wave, 0 to 2. Jump_Enemy sets it to 3 after the last wave, which no case handles, so
    /// spawning stops there.
    /// </summary>
    public static int nCreateState;
    /// <summary>
    /// Enemies of the current wave that have passed their limit. Jump_Enemy compares this with the
    /// quota to end the wave.
    /// </summary>
    public static int nOverEnemyNum;
    /// <summary>
    /// Spawns in the current wave, compared with the quota before each spawn.
    /// </summary>
    public static int nEnemyNum;

    /// <summary>
    /// Seconds since the last spawn, reset to zero each time an enemy is made.
    /// </summary>
    private float nCreateCnt;
    [SerializeField, Header("ゲーム開始を待つ")]
    private bool START_WAIT = true;
    // Use this for initialization

    void Start()
    {
        //敵の生成の進行度
        nCreateState = 0;
        nCreateCnt = 0;
        //連続して生成した敵の数
        nOverEnemyNum = 0;
        nEnemyNum = 0;

        //各状態で生成する数を生成完了状態数に設定
        for (int nCount = 0; nCount < 3; nCount++)
        {
            // The loop copies entries 0, 1 and 2 of ENMEY_NUM_MAX into the three quota fields in
            // order.
            switch (nCount)
            {
                case 0:
                    nEnmeyNum1 = ENMEY_NUM_MAX[nCount];
                    break;
                case 1:
                    nEnmeyNum2 = ENMEY_NUM_MAX[nCount];
                    break;
                case 2:
                    nEnmeyNum3 = ENMEY_NUM_MAX[nCount];
                    break;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) return;

        if (SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() == false
            || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() == true
            || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()  == true
            || SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile() == true)
            return;

        if (START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()) return;

        if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) return;

        // Each case spawns at most one enemy per frame, once the interval has passed. For example,
        // with CREATE_INTERVAL 2 and a quota of 5, wave 0 spawns at about 2, 4, 6, 8 and 10
        // seconds, then waits until all five have passed their limit.
        switch (nCreateState)
        {
            //観客が踊っている状態
            case 0:
                //制限数以上生成しているならば関数を終了する
                if (nEnemyNum >= nEnmeyNum1)
                    return;

                //時間によって敵を生成する
                nCreateCnt += Time.deltaTime;
                // Time is only added while the wave is under its quota, so the counter stays at
                // zero after the last spawn of a wave.
                if (nCreateCnt >= CREATE_INTERVAL)
                {
                    GameObject SetObj = gameObj[0];
                    GameObject createObj = Instantiate(SetObj, this.transform.position, transform.rotation) as GameObject;
                    createObj.transform.parent = this.transform;
                    // Every spawn gets the same name, whatever the wave.
                    createObj.name = "JumpEnemy";
                    nEnemyNum++;
                    nCreateCnt = 0;
                }
                break;

            //観客がジャンプする前の状態
            case 1:
                //制限数以上生成しているならば関数を終了する
                if (nEnemyNum >= nEnmeyNum2)
                    return;

                //時間よって敵を生成する
                nCreateCnt += Time.deltaTime;
                if (nCreateCnt >= CREATE_INTERVAL)
                {
                    GameObject SetObj = gameObj[1];
                    Vector3 newPos = this.transform.position;
                    // Wave 1 enemies appear slightly above the spawner.
                    newPos.y += 0.002f;
                    GameObject createObj = Instantiate(SetObj, newPos, transform.rotation) as GameObject;
                    createObj.transform.parent = this.transform;
                    createObj.name = "JumpEnemy";
                    nEnemyNum++;
                    nCreateCnt = 0;
                }
                break;

            //観客がジャンプする状態
            case 2:
                //制限数以上生成しているならば関数を終了する
                if (nEnemyNum >= nEnmeyNum3)
                    return;

                //時間よって敵を生成する
                nCreateCnt += Time.deltaTime;
                // The final wave uses its own interval.
                if (nCreateCnt >= FINAL_CREATE_INTERVAL)
                {
                    GameObject SetObj = gameObj[2];
                    Vector3 newPos = this.transform.position;
                    newPos.y += 0;
                    GameObject createObj = Instantiate(SetObj, newPos, transform.rotation) as GameObject;
                    createObj.transform.parent = this.transform;
                    createObj.name = "JumpEnemy";
                    nEnemyNum++;
                    nCreateCnt = 0;
                }
                break;
        }
    }
}
