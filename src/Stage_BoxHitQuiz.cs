/*
 * Runs a shell-game quiz. The instance flagged isMain animates the boxes through a state machine,
 * and the other instances are the boxes, which pass a player hit to main.BoxOpen with their boxNo.
 * Once the challenge is under way the boxes lift back, the cake is parented to box[1], and pairs
 * of boxes swap places nine times, faster each round. Then the cake is released and the pen cases
 * slide apart, and the first hit opens every box and clears the stage only if that box's boxNo
 * equals correctNo.
 */
using UnityEngine;
using System.Collections.Generic;

public class Stage_BoxHitQuiz : MonoBehaviour
{
  private State state;

  public enum State
  {
    STANDBY,
    START,
    SHUFFLE,
    GATE_OPEN,
    OPEN,
    NONE,
  }

  [SerializeField, Header("メインフラグ")]
  private bool isMain;

  [SerializeField, Header("メイン")]
  private Stage_BoxHitQuiz main;

  [SerializeField, Header("箱")]
  private Stage_BoxHitQuiz[] box;
  private List<Transform> moveBoxList;
  private Vector3[] boxLocalPos;
  private Vector3[] boxMoveLocalPos;

  [SerializeField, Header("ケーキ")]
  private Transform cake;

  [SerializeField, Header("箱番号")]
  private int boxNo;

  private int correctNo = 1;

  private float stateTime;
  private float delayTime;

  private float timeSpeed = 1f;
  private int shuffleCnt;

  private bool isCheck;

  [SerializeField, Header("筆箱")]
  private Transform[] penCase;

  void Start()
  {
  }

  void Update()
  {
     if (!isMain) return;

    // delayTime holds the state still; it is not reset after running out, so it pauses again only
    // when set anew.
    delayTime -= Time.deltaTime * timeSpeed;
    if (delayTime > 0f) return;

    // Scaled by timeSpeed, so each one-second phase takes 1 / timeSpeed seconds, for example 0.1 s
    // at speed 10.
    stateTime += Time.deltaTime * timeSpeed;

    switch (state)
    {
      case State.STANDBY:
        if(Scene_Challenge.IsDuringGame())
        {
          state = State.START;
          stateTime = 0f;

          boxLocalPos = new Vector3[box.Length];
          for (int i = 0; i < box.Length; i++)
          {
            boxLocalPos[i] = box[i].transform.localPosition;
          }
        }
        break;

      case State.START:
        const float START_TIME = 1f;
        if(stateTime > START_TIME)
        {
          stateTime = START_TIME;
        }
        
        for (int i = 0; i < box.Length; i++)
        {
          // Each box arcs up by sin(π t), peaking at 1 unit halfway, while sliding 2.04 units back
          // along z.
          box[i].transform.SetLocalPosition(boxLocalPos[i].x,
                                            boxLocalPos[i].y + Mathf.Sin(Mathf.PI * stateTime / START_TIME),
                                            boxLocalPos[i].z - (2.04f * stateTime / START_TIME));
        }
        if(stateTime >= START_TIME)
        {
          stateTime = 0f;
          delayTime = 0.5f;

          moveBoxList = new List<Transform>();
          boxMoveLocalPos = new Vector3[2];
          moveBoxList.Add(box[1].transform);
          moveBoxList.Add(box[2].transform);
          for (int i = 0; i < moveBoxList.Count; i++)
          {
            boxLocalPos[i] = moveBoxList[i].localPosition;
            // Each moving box's destination is the other's start: i = 0 writes slot 1 and i = 1
            // writes slot 0, so the pair trade places.
            boxMoveLocalPos[i != 0 ? 0 : 1] = moveBoxList[i].localPosition;
          }

          cake.parent = box[1].transform;
          state = State.SHUFFLE;
        }
        break;

      case State.SHUFFLE:
        const float SHUFFLE_TIME = 1f;
        if (stateTime > SHUFFLE_TIME)
        {
          stateTime = SHUFFLE_TIME;
        }

        for (int i = 0; i < moveBoxList.Count; i++)
        {
          // x moves linearly to the destination while z bows out by up to 1.5, one box forward and
          // the other back, so they pass without meeting.
          moveBoxList[i].SetLocalPosition(boxLocalPos[i].x + ((boxMoveLocalPos[i].x - boxLocalPos[i].x) * stateTime / SHUFFLE_TIME),
                                          boxLocalPos[i].y,
                                          boxLocalPos[i].z + Mathf.Sin(Mathf.PI * stateTime / SHUFFLE_TIME) * 1.5f * (i == 0 ? 1 : -1));
        }

        if (stateTime >= SHUFFLE_TIME)
        {
          stateTime = 0f;
          
          shuffleCnt++;
          moveBoxList.Clear();
          int[] boxIndex = new int[2];
          // Picks two different indices from 0 to 2, so box needs three entries.
          boxIndex[0] = Random.Range(0, 3);
          do
          {
            boxIndex[1] = Random.Range(0, 3);
          } while (boxIndex[0] == boxIndex[1]);
          moveBoxList.Add(box[boxIndex[0]].transform);
          moveBoxList.Add(box[boxIndex[1]].transform);

          // Speed after each completed swap: 2 after the first, up to 8 after the seventh and 10
          // after the eighth; the ninth ends shuffling.
          switch (shuffleCnt)
          {
            case 1: timeSpeed = 2f; break;

            case 2: timeSpeed = 3f; break;

            case 3: timeSpeed = 4f; break;

            case 4: timeSpeed = 5f; break;

            case 5: timeSpeed = 6f; break;

            case 6: timeSpeed = 7f; break;

            case 7: timeSpeed = 8f; break;

            case 8: timeSpeed = 10f; break;

            case 9:
              // The cake moves under box[1]'s parent so it stays put when the boxes tip open.
              cake.parent = box[1].transform.parent;
              timeSpeed = 1f;
              delayTime = 0.75f;
              state = State.GATE_OPEN;
              break;
          }

          for (int i = 0; i < moveBoxList.Count; i++)
          {
            boxLocalPos[i] = moveBoxList[i].localPosition;
            boxMoveLocalPos[i != 0 ? 0 : 1] = moveBoxList[i].localPosition;
          }
        }
        break;

      case State.GATE_OPEN:
        const float GATE_OPEN_TIME = 1f;
        if (stateTime > GATE_OPEN_TIME)
        {
          stateTime = GATE_OPEN_TIME;
        }

        for (int i = 0; i < penCase.Length; i++)
        {
          // penCase[0] slides to local x +1 and every other case to -1.
          penCase[i].SetLocalPositionX(1f * (stateTime / GATE_OPEN_TIME) * (i != 0 ? -1f : 1f));
        }
        if (stateTime >= GATE_OPEN_TIME)
        {
          // NONE matches no case, so main idles until BoxOpen.
          state = State.NONE;
        }
        break;

      case State.OPEN:
        const float OPEN_TIME = 1f;
        if (stateTime > OPEN_TIME)
        {
          stateTime = OPEN_TIME;
        }

        for (int i = 0; i < box.Length; i++)
        {
          box[i].transform.SetLocalEulerAnglesX(90f * (stateTime / OPEN_TIME));
        }
        if (stateTime >= OPEN_TIME)
        {
          state = State.NONE;
        }
        break;
    }
  }

  public void BoxOpen(int _boxNo)
  {
    // Only the first hit counts; a hit in any state jumps straight to OPEN, which runs at the
    // current timeSpeed.
    if (isCheck) return;
    isCheck = true;

    if(correctNo == _boxNo)
    {
      SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
    }

    stateTime = 0f;
    state = State.OPEN;
  }

  public void OnCollisionEnter(Collision _col)
  {
    if (isMain) return;

    if(_col.gameObject.tag == Challenge_Data.TAG_PLAYER)
    {
      main.BoxOpen(boxNo);
    }
  }
}
