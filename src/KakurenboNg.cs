/*
 * Decides failure from the eraser returned by GetMyEraser(-1) while Kakurenbo's watcher faces
 * front. Each frame it copies bPlayerCheck into bFound and sets bStop to the inverse of that
 * eraser's IsStop(). When both are true and the eraser is not on standby, it marks the stage
 * once-failed and sets the static bFoundEnd, which freezes the watcher. The collision handlers add
 * a second failure check for player-tagged objects that touch this object while the watcher faces
 * front.
 */
using UnityEngine;

public class KakurenboNg : MonoBehaviour
{
    /// <summary>
    /// When set, a contact fails the stage only if the touching player's IsStop() is true. When
    /// clear, any player-tagged object that makes contact fails it on entry.
    /// </summary>
    public bool STOP_CHECK_FLG;
    private bool bStop;
    private bool bFound;
    /// <summary>
    /// Static and shared with Kakurenbo. It is reset in Start so a new stage begins with the
    /// watcher turning.
    /// </summary>
    public static bool bFoundEnd;

    [SerializeField, Header("現在のプレイヤーのみ判定")]
    private bool IS_NOW_TURN_PLAYER = true;
    // Use this for initialization
    void Start()
    {
        bStop = true;
        bFound = false;
        bFoundEnd = false;
    }

    // Update is called once per frame
    void Update()
    {
        // bStop is true exactly when IsStop() returned false.
        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStop()) bStop = true;
        else if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStop()) bStop = false;
        // bFound ends each Update equal to bPlayerCheck, whatever the trigger or collision
        // handlers set.
        if (Kakurenbo.bPlayerCheck==false)
        {
            bFound = false;
        }
        else
        {
            bFound = true;
        }

        // Reported every frame while both hold, not once; an eraser standing by for its flick is
        // not moving.
        if (bFound && bStop && !SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStandby())
        {
            Debug.Log("失敗");
            SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
            bFoundEnd = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (Kakurenbo.bPlayerCheck == false) return;
        Debug.Log("発見");
        bFound = true;
    }

    private void OnTriggerExit(Collider other)
    {
    }

    void OnCollisionEnter(Collision _col)
    {
        if (Kakurenbo.bPlayerCheck == false) return;

        // Continues only when IsStop() returned true at the last Update.
        if (bStop) return;

        bFound = true;

        if (IS_NOW_TURN_PLAYER)
        {
            // With IS_NOW_TURN_PLAYER set, contacts from erasers other than GetMyEraser(-1) are
            // ignored.
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1) != SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject)) return;
        }

        if (STOP_CHECK_FLG)
        {
            if (_col.transform.tag == Challenge_Data.TAG_PLAYER &&
                 _col.transform.GetComponent<Challenge_Player>().IsStop())
            {
                Debug.Log("失敗");
                SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
            }
        }
        else
        {
            if (_col.transform.tag == Challenge_Data.TAG_PLAYER)
            {
                Debug.Log("if(_col.transform.tag == Scene_Challenge.TAG_PLAYER) : " + _col.gameObject.name);
                SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
            }
        }
    }

    /// <summary>
    /// Repeats the entry check on every physics step of contact, but only in the STOP_CHECK_FLG
    /// case. Without that flag, only the entry contact can fail the stage.
    /// </summary>
    void OnCollisionStay(Collision _col)
    {
        if (Kakurenbo.bPlayerCheck == false) return;

        if (bStop) return;

        bFound = true;

        if (IS_NOW_TURN_PLAYER)
        {
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1) != SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject)) return;
        }

        if (STOP_CHECK_FLG)
        {
            if (_col.transform.tag == Challenge_Data.TAG_PLAYER &&
                _col.transform.GetComponent<Challenge_Player>().IsStop())
            {
                Debug.Log("失敗");
                SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
            }
        }
    }

    void OnCollisionExit(Collision _col)
    {
    }
}
