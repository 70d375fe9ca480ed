/*
 * Holds one stage's settings and each frame runs the clear check chosen by clearType once the
 * board has settled. Awake binds a delegate for the clear type. Update skips it while the game is
 * not running, a disallowed player drop is pending, or, unless isStopNotWaitClear, objects or
 * players are still moving. Most checks count targets and set the game clear or failed state on
 * Challenge_StageManager. The two PB types instead credit each fallen target to the player whose
 * turn it was and rank players as they reach clearNeedNum. Other components query this class for
 * player constraints, the thumbnail and per-player counts.
 */
using UnityEngine;
using System.Collections.Generic;
using RMC_Product;

public class PartyMode_Stage : MonoBehaviour
{
    public int stageNo; //ステージナンバー
    public GameObject[] playerAnchor;   //プレイヤーの初期座標
    public int playerNum = 2;   //プレイヤー人数
    public Challenge_Data.EraserType[] eraserType = new Challenge_Data.EraserType[1];//プレイヤーの消しゴムタグ
    public int stockNum = 1;    //ストック数

    public bool isRandomPlayerAnchor;
    public bool isRandomOrder;
    public bool isRandomEraserType;
    public bool isEraserCreateOnAwake;
    public int limitTime;   //制限時間
    public float stopTimeLimit = 1.0f; //停止が認められる様になる時間
    public Challenge_Data.PlayType playType;    //プレイタイプ
    public Challenge_Data.ClearType clearType;  //クリアタイプ
    public bool isEraserResetPos;   //消しゴムを座標をリセットするか

    public bool isPlayerDropNG;
    public bool isPlayerContactNG;
    public bool isResetPosWhenReShot;
    public bool isResetPosBeforeDrop;
    public bool isResetPosWhenStop;
    public bool isPlayerStay;
    public bool isPlayerStayAddRigi;

    public bool isActiveConvexWhenStop;
    public string clearConditions;
    public List<Challenge_Object> objList;

    public List<Challenge_HitCheck> hitCheckList;

    // ------- テキスション設定 -----
    public Texture2D thumbnail;
    // ------- テキスション設定 -----

    public int clearNeedNum;    //クリアに必要な数
    /// <summary>
    /// Recomputed on each check. For the PB types, it holds the number of cleared players, not
    /// targets.
    /// </summary>
    private int clearNeedNumTemp;   //クリアに必要な数(処理用)

    public bool isStopNotWaitClear;
    public bool isFailureStockNotEnough;
    public bool isNotShotInterval;

    public bool isEnemy;
    
    public Challenge_Data.CAMERA_Y_POS_TYPE cameraPosYType;
    public delegate void ClearCheckState();
    private ClearCheckState clearCheckState;
    /// <summary>
    /// One list per player of the targets credited to that player. It is only allocated for the two
    /// PB clear types.
    /// </summary>
    public List<GameObject>[] clearCheckObj;

    [System.Serializable]
    public class PlayerConstraints
    {
        public bool px;
        public bool py;
        public bool pz;
        public bool rx;
        public bool ry;
        public bool rz;

        /// <summary>
        /// By default, x and z position and y rotation are set, and the other axes are not.
        /// </summary>
        public PlayerConstraints()
        {
            px = true;
            py = false;
            pz = true;
            rx = false;
            ry = true;
            rz = false;
        }
    }
    public PlayerConstraints playerConstraints = new PlayerConstraints();

    void Awake()
    {
        // Clear types without a case leave the delegate null, and Update then never checks for a
        // clear.
        switch(clearType)
        {
            case Challenge_Data.ClearType.TARGET_DROP:
                clearCheckState = CheckTargetDrop;
                break;
            case Challenge_Data.ClearType.TARGET_FALL:
                clearCheckState = CheckTargetFall;
                break;
            case Challenge_Data.ClearType.CONTACT_CHECK:
                clearCheckState = CheckContactCheck;
                break;
            case Challenge_Data.ClearType.ENEMY_DROP:
                clearCheckState = CheckEnemyDrop;
                break;
            case Challenge_Data.ClearType.TARGET_DROP_PB:
                InitClearCheckObj();
                clearCheckState = CheckTargetDropPb;
                break;
            case Challenge_Data.ClearType.TARGET_FALL_PB:
                InitClearCheckObj();
                clearCheckState = CheckTargetFallPb;
                break;
        }
    }

    private void InitClearCheckObj()
    {
        // Sized by playerNum, so turn numbers used as indexes must stay below it.
        clearCheckObj = new List<GameObject>[playerNum];
        for(int i = 0; i < clearCheckObj.Length; i++)
        {
            clearCheckObj[i] = new List<GameObject>();
        }
    }

    public int GetClearObjCnt(int _playerNo)
    {
        return clearCheckObj[_playerNo].Count;
    }

	void Update ()
    {
        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()) return;
        if (SingletonCustom<Challenge_StageManager>.Instance.IsGameEnd()) return;

        // If any player has dropped on a stage that forbids drops, the check is skipped for this
        // frame.
        for(int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); i++)
        {
            //中途落下判定
            if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerDrop(i) &&
                SingletonCustom<Challenge_StageManager>.Instance.IsPlayerDropNG())
            {
                return;
            }
        }

        // A dropped player who is not being reset also blocks the check until they are reset.
        if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerDrop() &&
            !SingletonCustom<Challenge_StageManager>.Instance.IsPlayerResetPos() &&
            !SingletonCustom<Challenge_StageManager>.Instance.IsPlayerResetPosWhenDrop()) return;

        // && binds tighter than ||, so this returns when any object still moves, or when players
        // are neither stopped nor in standby.
        if (!isStopNotWaitClear)
        {
            //プレイヤー・消しゴムのショット待ち
            if (!IsAllObjStopOrDrop() ||
                !SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop() &&
                !SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStandby()) return;
        }

        if(clearCheckState != null) clearCheckState();
    }

    /// <summary>
    /// Returns true for an empty list, and a dropped object counts as settled.
    /// </summary>
    public bool IsAllObjStopOrDrop()
    {
        for(int i = 0; i < objList.Count; i++)
        {
            if (!objList[i].IsStop() &&
                !objList[i].IsDrop()) return false;
        }
        return true;
    }

    private void CheckTargetDrop()
    {
        // Counts from zero on every frame, so a target counts only while it reports dropped.
        clearNeedNumTemp = 0;
        for (int i = 0; i < objList.Count; i++)
        {
            if (objList[i].tag == Challenge_Data.TAG_TARGET &&
                objList[i].IsDrop()) clearNeedNumTemp++;
        }

        // The stock failure test runs before the clear test on the same count.
        CheckFailureStockNotEnough(clearNeedNumTemp);

        if (clearNeedNumTemp >= clearNeedNum)
        {
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
    }

    private void CheckTargetFall()
    {
        clearNeedNumTemp = 0;
        for (int i = 0; i < objList.Count; i++)
        {
            if (Challenge_Data.CheckTagTarget(objList[i].gameObject) &&
                objList[i].IsFall()) clearNeedNumTemp++;
        }

        CheckFailureStockNotEnough(clearNeedNumTemp);

        if (clearNeedNumTemp >= clearNeedNum)
        {
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
    }

    /// <summary>
    /// Newly dropped targets go to the current turn's player. CheckSameClearCheckObl makes sure no
    /// target is credited twice, even to different players.
    /// </summary>
    private void CheckTargetDropPb()
    {
        //クリアチェッカー登録
        for (int i = 0; i < objList.Count; i++)
        {
            if (objList[i].tag == Challenge_Data.TAG_TARGET &&
                !CheckSameClearCheckObl(objList[i].gameObject) &&
                objList[i].IsDrop())
                clearCheckObj[SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo()].Add(objList[i].gameObject);
        }

        //クリアチェック
        if (isStopNotWaitClear || (IsAllObjStopOrDrop() && SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop()))
        {
            if (clearCheckObj[SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo()].Count >= clearNeedNum &&
                !SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo()).IsClear())
            {
                SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo());
                SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo()).STATE_CLEAR();
            }
        }

        clearNeedNumTemp = 0;

        for (int i = 0; i < playerNum; i++)
        {
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).IsClear()) clearNeedNumTemp++;
        }

        // The game ends when all but one player have cleared. With 4 players it ends at 3 clears,
        // and with 2 players at the first clear.
        if (clearNeedNumTemp >= (playerNum - 1))
        {
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
    }

    /// <summary>
    /// Same flow as CheckTargetDropPb, but it credits targets that report IsFall instead of IsDrop.
    /// </summary>
    private void CheckTargetFallPb()
    {
        //クリアチェッカー登録
        for (int i = 0; i < objList.Count; i++)
        {
            if (objList[i].tag == Challenge_Data.TAG_TARGET &&
                !CheckSameClearCheckObl(objList[i].gameObject) &&
                objList[i].IsFall())
                clearCheckObj[SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo()].Add(objList[i].gameObject);
        }

        //クリアチェック
        if (isStopNotWaitClear || (IsAllObjStopOrDrop() && SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop()))
        {
            if (clearCheckObj[SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo()].Count >= clearNeedNum &&
                !SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo()).IsClear())
            {
                SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo());
                SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo()).STATE_CLEAR();
            }
        }

        clearNeedNumTemp = 0;

        for (int i = 0; i < playerNum; i++)
        {
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).IsClear())
            {
                Debug.Log("No." + i + ":クリア");
                clearNeedNumTemp++;
            }
        }

        if (clearNeedNumTemp >= (playerNum - 1))
        {
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
    }

    /// <summary>
    /// A linear search through every player's list for this exact object.
    /// </summary>
    private bool CheckSameClearCheckObl(GameObject _obj)
    {
        for(int i = 0; i < clearCheckObj.Length; i++)
        {
            for(int j = 0; j < clearCheckObj[i].Count; j++)
            {
                if (clearCheckObj[i][j] == _obj) return true;
            }   
        }

        return false;
    }

    private void CheckContactCheck()
    {
        clearNeedNumTemp = 0;
        for(int i = 0; i < hitCheckList.Count; i++)
        {
            // Adds up hit counts only from checkers tagged as targets, so one checker can count
            // more than once.
            if (Challenge_Data.CheckTagTarget(hitCheckList[i].gameObject)) clearNeedNumTemp += hitCheckList[i].GetHitCnt();
        }

        CheckFailureStockNotEnough(clearNeedNumTemp);

        if (clearNeedNumTemp >= clearNeedNum)
        {
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
    }

    private void CheckEnemyDrop()
    {
        // Also true when the enemy manager has no enemies.
        if(SingletonCustom<PartyMode_EnemyManager>.Instance.IsAllEnemyDestroy())
        {
            Debug.Log("クリア");
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
    }

    public int GetClearNeedRestNum()
    {
        // Uses the count from the last check and goes negative when the need is passed. For PB
        // types it subtracts cleared players.
        return clearNeedNum - clearNeedNumTemp;
    }

    /// <summary>
    /// When nothing matches, it falls back to the first entry of objList.
    /// </summary>
    public Challenge_Object GetObj(GameObject _obj)
    {
        for(int i = 0; i < objList.Count; i++)
        {
            if (_obj == objList[i].gameObject) return objList[i];
        }
        return objList[0];
    }

    /// <summary>
    /// Appends with no duplicate check.
    /// </summary>
    public void AddObject(Challenge_Object[] _obj)
    {
        for(int i = 0; i < _obj.Length; i++)
        {
            objList.Add(_obj[i]);
        }
    }

    private void CheckFailureStockNotEnough(int _clearNum)
    {
        // Only runs after the eraser returned for -1 has dropped or passed its stop, and never
        // with infinite stock.
        if (isFailureStockNotEnough)
        {
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsDrop() ||
                SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStopAfter())
            {
                // Each remaining stock is treated as worth at most one target. Needing 5 with 2
                // cleared and 2 stock gives 4, below 5, so the stage fails.
                if (!SingletonCustom<Challenge_PlayerManager>.Instance.IsStockInfinity() &&
                (_clearNum + SingletonCustom<Challenge_PlayerManager>.Instance.GetTotalStockNum()) < clearNeedNum)
                {
                    Debug.Log("ストック不足による失敗判定");
                    Debug.Log("_clearNum = " + _clearNum);
                    Debug.Log("合計ストック数 = " + SingletonCustom<Challenge_PlayerManager>.Instance.GetTotalStockNum());
                    Debug.Log("clearNeedNum = " + clearNeedNum);
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
                }
            }
        }
    }

    public bool IsFreezePX()
    {
        return playerConstraints.px;
    }

    public bool IsFreezePY()
    {
        return playerConstraints.py;
    }

    public bool IsFreezePZ()
    {
        return playerConstraints.pz;
    }

    public bool IsFreezeRX()
    {
        return playerConstraints.rx;
    }

    public bool IsFreezeRY()
    {
        return playerConstraints.ry;
    }

    public bool IsFreezeRZ()
    {
        return playerConstraints.rz;
    }

    public Texture2D GetThumbnail()
    {
        return thumbnail;
    }

    public bool CheckClearType(Challenge_Data.ClearType _type)
    {
        return clearType == _type;
    }
}
