/*
 * Turns this object about the y axis between 0 (front) and 180 (back) through a state machine held
 * in nDirect, and publishes in the static bPlayerCheck whether it is facing front. Once the game
 * starts and START_DELAY has passed, an opening phase waits 120 frames facing front and then turns
 * away. After that it cycles through front, turning back, back and turning front, sometimes adding
 * feints that turn part way toward front and back again. KakurenboNg reads bPlayerCheck to judge
 * failure, and this script stops turning once KakurenboNg sets bFoundEnd.
 */
using UnityEngine;

public class Kakurenbo : MonoBehaviour
{
    /// <summary>
    /// Values match the ints stored in nDirect. FRONT and BACK are timed waits, and the other
    /// states are turns advanced one step per frame.
    /// </summary>
    enum DIRECT
    {
        FRONT,          //向きを直す
        BACK_CIRCLE,    //背向き
        BACK,           //背向き
        FRONT_CIRCLE,   //振り向き
        FEINT_F,        //フェイント前
        FEINT_B,        //フェイント後
    };
    [Header("移動開始遅延時間")]
    [SerializeField]
    private float START_DELAY;
    private float startDelay;
    private float DIRECT_FRONT;
    private float DIRECT_BACK;
    private int nDirect;
    /// <summary>
    /// Working copy of the Euler angles: read each frame, changed by the turn helpers, and written
    /// back at the end of Update.
    /// </summary>
    private Vector3 vRot;
    /// <summary>
    /// False during the opening turn away, whose first back wait is drawn from 30 to 119 frames
    /// instead of the inspector range.
    /// </summary>
    private bool bStart;
    [SerializeField, Header("ゲーム開始を待つ")]
    private bool START_WAIT = true;

    //向きの変更に対するインターバル
    private int nWaitCntF;
    /// <summary>
    /// Both waits are counted in frames, not seconds. For example, WaitTimeMax_F of 240 lasts four
    /// seconds at 60 frames per second.
    /// </summary>
    private int nWaitCntB;

    [Header("前を向いている最小時間")]
    [SerializeField]
    private int WaitTimeMin_F = 30;
    [Header("前を向いている最高時間")]
    [SerializeField]
    private int WaitTimeMax_F = 240;
    [Header("後を向いている最小時間")]
    [SerializeField]
    private int WaitTimeMin_B = 5;
    [Header("後を向いている最高時間")]
    [SerializeField]
    private int WaitTimeMax_B = 120;

    [Header("振り向き最低速度")]
    [SerializeField]
    private float fCirSpdMin = 2.5f;
    [Header("振り向き最高速度")]
    [SerializeField]
    private float fCirSpdMax = 10.0f;

    [Header("フェイント振り向き速度")]
    [SerializeField]
    private float fFeintCirSpd = 7.0f;
    /// <summary>
    /// Speed of the opening turn in degrees per frame. At 5, it reaches 180 in 36 frames.
    /// </summary>
    private float fInitCirSpd = 5.0f;
    private float fCircleSpd;

    /// <summary>
    /// True while facing front. BackCircle clears it once the turn passes 10 degrees, and
    /// FrontCircle sets it again only on reaching 0, so a feint never makes it true.
    /// </summary>
    public static bool bPlayerCheck;

    /// <summary>
    /// Angle a feint turns back to, between 90 and 120, which stops short of front.
    /// </summary>
    private float fFeintAngle;

    /// <summary>
    /// Feints since the last full turn to front. At 2, the next feint roll turns front instead.
    /// </summary>
    private int nFeintCnt;

    // Use this for initialization
    void Start()
    {
        nDirect = 0;
        nWaitCntF = 120;
        nWaitCntB = 0;
        fCircleSpd = fInitCirSpd;
        bStart = false;

        bPlayerCheck = true;

        fFeintAngle = 0;
        nFeintCnt = 0;

        startDelay = START_DELAY;
    }

    // Update is called once per frame
    void Update()
    {
        // Freezes the watcher in whatever pose it had when the failure was found.
        if (KakurenboNg.bFoundEnd) return;

        if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) return;

        vRot = this.transform.eulerAngles;

        if (START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()) return;

        if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) return;

        // Waits START_DELAY seconds after the start before turning.
        if (startDelay > 0)
        {
            startDelay -= Time.deltaTime;
            return;
        }

        //まだ始まってない時はその場を向く
        if (bStart == false)
        {
            if (nDirect == (int)DIRECT.FRONT)
            {
                nWaitCntF--;
                if (nWaitCntF <= 0)
                {
                    nDirect = (int)DIRECT.BACK_CIRCLE;
                }
            }

            // Both checks run in the same frame, so the turn starts on the same frame the front
            // wait ends.
            if (nDirect == (int)DIRECT.BACK_CIRCLE)
            {
                if (BackCircle())
                {
                    bStart = true;
                    nWaitCntB = Random.Range(30, 120);
                    nDirect = (int)DIRECT.BACK;
                }
            }
        }
        else if (bStart == true)
        {
            switch (nDirect)
            {
                case (int)DIRECT.FRONT:
                    nWaitCntF--;
                    if (nWaitCntF <= 0)
                    {
                        nDirect = (int)DIRECT.BACK_CIRCLE;
                        // Each turn to back gets a new speed drawn from fCirSpdMin to fCirSpdMax.
                        fCircleSpd = Random.Range(fCirSpdMin, fCirSpdMax);
                    }
                    break;
                case (int)DIRECT.BACK_CIRCLE:
                    if (BackCircle())
                    {
                        nDirect = (int)DIRECT.BACK;
                        nWaitCntB = Random.Range(WaitTimeMin_B, WaitTimeMax_B);
                    }
                    break;
                case (int)DIRECT.BACK:
                    nWaitCntB--;
                    if (nWaitCntB <= 0)
                    {
                        // Int Random.Range gives 0 to 9. Rolls 0 to 6 (7 in 10) turn front, and
                        // rolls 7 to 9 (3 in 10) feint unless two feints have already run since
                        // the last turn front. For example, back, feint, back, feint, back then
                        // always turns front.
                        int nRandom = Random.Range(0, 10);

                        if (nRandom <= 6)
                        {
                            nDirect = (int)DIRECT.FRONT_CIRCLE;
                            fCircleSpd = Random.Range(fCirSpdMin, fCirSpdMax);
                            nFeintCnt = 0;
                        }
                        else if (nRandom > 6)
                        {
                            if (nFeintCnt >= 2)
                            {
                                nDirect = (int)DIRECT.FRONT_CIRCLE;
                                fCircleSpd = Random.Range(fCirSpdMin, fCirSpdMax);
                                nFeintCnt = 0;
                            }
                            else
                            {
                                fFeintAngle = Random.Range(90f, 120f);
                                nDirect = (int)DIRECT.FEINT_F;
                                // Feints use their own fixed speed rather than a random one.
                                fCircleSpd = fFeintCirSpd;

                                nFeintCnt++;
                            }
                        }
                    }
                    break;
                case (int)DIRECT.FRONT_CIRCLE:
                    if (FrontCircle())
                    {
                        nDirect = (int)DIRECT.FRONT;
                        nWaitCntF = Random.Range(WaitTimeMin_F, WaitTimeMax_F);
                        bPlayerCheck = true;
                    }
                    break;
                case (int)DIRECT.FEINT_F:
                    if (FeintCircleF())
                    {
                        nDirect = (int)DIRECT.FEINT_B;
                    }
                    break;
                case (int)DIRECT.FEINT_B:
                    if (FeintCircleB())
                    {
                        nDirect = (int)DIRECT.BACK;
                        // After a feint, the back wait is 5 to 79 frames rather than the inspector
                        // range.
                        nWaitCntB = Random.Range(5, 80);
                    }
                    break;
            }
        }
        // Only this write applies the turn, so frames that return early leave the rotation
        // unchanged.
        this.transform.eulerAngles = vRot;
    }

    /// <summary>
    /// Steps toward 0 by fCircleSpd each frame and clamps, so it lands exactly on 0. For example,
    /// from 180 at a speed of 7.5 it takes 24 frames.
    /// </summary>
    bool FrontCircle()
    {
        vRot.y -= fCircleSpd;
        if (vRot.y <= 0)
        {
            vRot.y = 0;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns true on the frame the angle is clamped to 180. bPlayerCheck stays true for the first
    /// 10 degrees, so the start of the turn still counts as facing front.
    /// </summary>
    bool BackCircle()
    {
        vRot.y += fCircleSpd;
        if (vRot.y >= 10)
        {
            bPlayerCheck = false;
        }
        if (vRot.y >= 180)
        {
            vRot.y = 180;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Turns down from 180 and stops exactly at fFeintAngle.
    /// </summary>
    bool FeintCircleF()
    {
        vRot.y -= fCircleSpd;
        if (vRot.y <= fFeintAngle)
        {
            vRot.y = fFeintAngle;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns to 180 without touching bPlayerCheck, because the feint never set it back to true.
    /// </summary>
    bool FeintCircleB()
    {
        vRot.y += fCircleSpd;
        if (vRot.y >= 180)
        {
            vRot.y = 180;
            return true;
        }
        else
        {
            return false;
        }
    }
}
