/*
 * Collapses one floor tile each turn, taken from the outer edge of the remaining floor. When
 * players stop moving, Update picks a random side, finds the nearest column or row that still has
 * tiles marked static, and drops one random tile from it. The isStatic flag marks tiles still in
 * place, and isCollapseFloor allows one collapse per cycle until players return to standby.
 */
using UnityEngine;
using System.Collections.Generic;

public class Stage_CrisisBattleRoyal : MonoBehaviour
{
    [SerializeField] [HeaderAttribute("床リスト")] public FloorList[] floorList;

    private int collapseFloorNo;
    private bool isCollapseFloor;
    [System.Serializable]
    public struct FloorList
    {
        public GameObject[] floor;
    }

    private List<GameObject> collapseFloorList = new List<GameObject>();

    private GameObject floorTemp;
    private Rigidbody[] floorTempList;
    void Update ()
    {
        if (!isCollapseFloor && SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop())
        {
            // Random.Range with ints leaves out the upper bound, so this gives one of the four
            // sides, 0 to 3.
            collapseFloorNo = Random.Range(0, 4);
            collapseFloorList.Clear();
            switch (collapseFloorNo)
            {
                // Cases 0 and 1 scan columns from the first or last x across every row. They
                // assume every row has at least as many tiles as row 0.
                case 0:
                    for (int x = 0; x < floorList[0].floor.Length; x++)
                    {
                        for (int z = 0; z < floorList.Length; z++)
                        {
                            if (floorList[z].floor[x].isStatic) collapseFloorList.Add(floorList[z].floor[x]);
                        }
                        if (collapseFloorList.Count >= 1) break;
                    }
                    break;
                case 1:
                    for (int x = floorList[0].floor.Length - 1; x >= 0; x--)
                    {
                        for (int z = 0; z < floorList.Length; z++)
                        {
                            if (floorList[z].floor[x].isStatic) collapseFloorList.Add(floorList[z].floor[x]);
                        }
                        if (collapseFloorList.Count >= 1) break;
                    }
                    break;
                // Cases 2 and 3 scan rows from the first or last z, using each row's own length.
                case 2:
                    for (int z = 0; z < floorList.Length; z++)
                    {
                        for (int x = 0; x < floorList[z].floor.Length; x++)
                        {
                            if (floorList[z].floor[x].isStatic) collapseFloorList.Add(floorList[z].floor[x]);
                        }
                        if (collapseFloorList.Count >= 1) break;
                    }
                    break;
                case 3:
                    for (int z = floorList.Length - 1; z >= 0; z--)
                    {
                        for (int x = 0; x < floorList[z].floor.Length; x++)
                        {
                            if (floorList[z].floor[x].isStatic) collapseFloorList.Add(floorList[z].floor[x]);
                        }
                        if (collapseFloorList.Count >= 1) break;
                    }
                    break;
            }

            // One tile is picked at random from the first edge line that still had static tiles.
            floorTemp = collapseFloorList[Random.Range(0, collapseFloorList.Count)];
            floorTemp.transform.Translate(0.0f, -0.025f, 0.0f);
            // Clearing isStatic keeps this tile out of later scans. Its rigidbodies then fall
            // under gravity with a random torque on each axis in [-1, 1].
            floorTemp.isStatic = false;
            floorTempList = floorTemp.GetComponentsInChildren<Rigidbody>();
            for (int i = 0; i < floorTempList.Length; i++)
            {
                floorTempList[i].gameObject.isStatic = false;
                floorTempList[i].isKinematic = false;
                floorTempList[i].useGravity = true;
                floorTempList[i].AddTorque(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
            }
            isCollapseFloor = true;
        }
        else if(SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStandby())
        {
            // Standby resets the latch, so the next time players stop, another tile can collapse.
            isCollapseFloor = false;
        }
	}
}
