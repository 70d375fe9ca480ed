/*
 * Ranks players by distance once the stage is not yet cleared, no stock remains and all pieces
 * have stopped. SeekChallengeResult measures each player in turn with only that piece active. A
 * dropped piece is measured from its own position to the point at its X on this object's line. A
 * standing piece is measured by a capsule cast along -Z from that line. Distances go into a
 * SortedDictionary, so Update reads player numbers in ascending distance and passes them to
 * SetPlayerRank as ranks 0, 1, 2 and so on before marking the game cleared.
 */
using UnityEngine;
using System.Collections.Generic;

/// @brief チキンレース４
public class Stage_ChickenRaceFour : MonoBehaviour {

    // 反応するレイヤー
    [SerializeField]
    [Header("プレイヤーレイヤーマスク")]
    private LayerMask playerLayerMask;
    // レイ
    private RaycastHit carLengthCheck;

    // プレイヤー位置(距離)
    SortedDictionary<float, int> playerPos = new SortedDictionary<float, int>();

    void Update () {
        if (SingletonCustom<Challenge_StageManager>.Instance.IsGameClear())
        {
            return;
        }

        // ストックが無く、プレイヤーの動きが止まっていたら
        if (SingletonCustom<Challenge_PlayerManager>.Instance.GetTotalStockNum() == 0 && SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop(-1, false))
        {
            // 結果を見る
            SeekChallengeResult();

            // mCalcInt is a shared scratch counter used as the rank. For example, player 2 at
            // distance 1.5 and player 0 at 3.0 gives player 2 rank 0 and player 0 rank 1.
            CalcManager.mCalcInt = 0;
            foreach (int value in playerPos.Values)
            {
                SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(CalcManager.mCalcInt, value);
                CalcManager.mCalcInt++;
            }

            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
            return;
        }
    }

    /// @brief 結果を見る
    private void SeekChallengeResult()
    {
        for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); ++i)
        {
            for (int j = 0; j < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); ++j)
            {
                if (i != j)
                {
                    // Only piece i stays active, so the cast below cannot hit another player's
                    // piece.
                    SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(j).gameObject.SetActive(false);
                }
                else
                {
                    SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(j).gameObject.SetActive(true);
                }
            }

            // ドロップしていたならすでに地べたにいるので、スタート地点とゴール地点を計算することでランク決めする
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).IsDrop())
            {
                // Dropped players are measured from the line at their own X.
                CalcManager.mCalcVector3.x = SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).transform.position.x ;
                CalcManager.mCalcVector3.y = transform.position.y;
                CalcManager.mCalcVector3.z = transform.position.z;

                playerPos.Add(CalcManager.Length(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).transform.position, CalcManager.mCalcVector3), i);

            }
            else
            {
                // The cast runs from 1 unit left to 1 unit right of the point on this object's
                // line at the piece's X, with radius 0.5, along Vector3.back for up to 10 units.
                CalcManager.mCalcVector3.x = SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).transform.position.x;
                CalcManager.mCalcVector3.y = transform.position.y;
                CalcManager.mCalcVector3.z = transform.position.z;

                // カプセルキャストで球状に判定を取れるように変更
                if (Physics.CapsuleCast(CalcManager.mCalcVector3 + Vector3.left, CalcManager.mCalcVector3 + Vector3.right, 0.5f, Vector3.back, out carLengthCheck, 10.0f,playerLayerMask))
                {
                    // The distance from the line point to the hit point is the measure; a player
                    // whose cast hits nothing gets no entry and so no rank.
                    playerPos.Add(CalcManager.Length(carLengthCheck.point, CalcManager.mCalcVector3), i);
                }
            }
        }
        for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); ++i)
        {
            // Reactivates every piece once all the measurements are taken.
            SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).gameObject.SetActive(true);
        }
    }

}
