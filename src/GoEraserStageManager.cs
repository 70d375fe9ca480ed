/*
 * Builds the eraser-mode course as a chain of stage segments and spawns the eraser character.
 * Start loads the prefabs StageGroup_0 to StageGroup_<STAGE_PREFAB_NUM-1> from Resources.
 * CreateStage needs that array: it places the first three segments end to end in slots 2 to 4 of a
 * five-slot window and hands the eraser to GoEraserPlayerManager. CreateNextStage receives the
 * eraser position, and each time the eraser passes the end of slot 2 it shifts the window and
 * appends the next prefab, until the last one is placed. GetGoalStage returns the newest segment
 * in the window.
 */
using UnityEngine;

/// <summary>
/// おめかし消しゴムモードの初期ステージオブジェクトを生成及びInGameのステージ生成結果を格納するクラス
/// </summary>
public class GoEraserStageManager : MonoBehaviour
{
    private const int STAGE_OBJECT_EASY_MAX = 5;
    private const int STAGE_OBJECT_NORMAL_MAX = 11;
    private const int STAGE_OBJECT_HARD_MAX = 13;
    private const int BETWEEN_STAGE_OBJECT_MAX = 4;
    private const int RANDOM_STAGE_OBJECT_MAX = 3;
    private const float STAGE_CREATE_INTERVAL = 0.0f;

    /// <summary>
    /// When set, segments come from debugStagePrefab by index, and each of the first three falls
    /// back to stagePrefab[0] if the array is too short.
    /// </summary>
    [SerializeField] [Header("デバッグモード")]
    private bool isDebug = false;

    [Header("デバッグステージプレハブ")]
    [SerializeField]
    private GoEraserStageObject[] debugStagePrefab = null;

    /// <summary>
    /// The number of StageGroup_ prefabs loaded in Start; the non-debug start needs at least 3,
    /// since it uses indices 0 to 2.
    /// </summary>
    [Header("ステージ数")]
    [SerializeField]
    private int STAGE_PREFAB_NUM = 1;

    public readonly int STAGE_DISTANCE_NUM = 2000;

    /// <summary>
    /// The window of live segments, with the oldest at index 0 and the newest at 4; its length
    /// comes from STAGE_OBJECT_EASY_MAX, which is 5.
    /// </summary>
    private GoEraserStageObject[] mStageObject = new GoEraserStageObject[STAGE_OBJECT_EASY_MAX];

    private GoEraserStageObject[] stagePrefab = null;
    private GoEraserStageObject[] mBetweenStagePref = null;
    private GoEraserStageObject[] mRandomStagePref = null;

    //プレイヤーの参加人数
    private int mPlayerNum = 1;

    //生成したステージの最後尾の番号
    private int mCreateStageNo = 2;

    private readonly int[] mStageGroupFixedNum = new int[] { STAGE_OBJECT_EASY_MAX, STAGE_OBJECT_NORMAL_MAX, STAGE_OBJECT_HARD_MAX };

    private readonly string[] mStageDifficultName = new string[] { "Easy", "Normal", "Hard" };

    //間欠ステージの生成回数
    private int mBetWeenStageCnt = 0;

    //生成予定 Endless用
    private bool[] mEndlessStageCreateFlg = new bool[STAGE_OBJECT_EASY_MAX];

    //生成予定 Endless用
    private int mCreateBetweenStageNo = 0;
    private int mCreateRandomStageNo = 0;

    private EraserKunScript eraserObj = null;

    private int playModeNo = 0;

    private bool mStageRandomFlg = false;

    /// <summary>
    /// 生成するステージを決定する値（End_<ステージ配列の個数-1>に達するとノーマルステージが生成され始める)
    /// </summary>
    private int mEndlessStageCreatePosNo = 0;

    /// <summary>
    /// 強制役ステージに行くように変更したらmEndlessStageCreatePos<球数+1>に変える
    /// </summary>
    private int mEndlessStageCreatePosNoRole = 0;

    private MainObjectBase[] mCreateObject = null;

    /// <summary>
    /// おめかし消しゴムモードのステージ生成処理
    /// </summary>
    private void Start()
    {
        // メモ # ステージ自動生成ができなさそうだから、個別に入れておく。
        stagePrefab = new GoEraserStageObject[STAGE_PREFAB_NUM];
        for (int i = 0; i < STAGE_PREFAB_NUM; i++) {
            // The cast and GetComponent assume that each StageGroup_<i> exists in Resources and
            // carries a GoEraserStageObject.
            GameObject stage = (GameObject)Resources.Load("StageGroup_"+i);
            stagePrefab[i] = stage.GetComponent<GoEraserStageObject>();
        }
    }

    /// <summary>
    /// おめかし消しゴムモードの最初のステージ配置処理
    /// </summary>
    public void CreateStage()
    {
        //最初に配置するおめかし消しゴムモードのステージ
        CreateFirstStage();

        // The eraser is parented to this manager and placed 1.8 units below it, then passed to
        // GoEraserPlayerManager with the distance reset to 0.
        eraserObj = ((GameObject)Instantiate(Resources.Load("Keshigomu-kun"), Vector3.zero, Quaternion.identity)).GetComponent<EraserKunScript>();
        eraserObj.transform.parent = this.transform;
        eraserObj.transform.localPosition = new Vector3(0.0f, -1.8f, 0.0f);
        SingletonCustom<GoEraserPlayerManager>.Instance.SetEraser(eraserObj);
        SingletonCustom<GoEraserPlayerManager>.Instance.SetNowDistance(0);
    }

    /// <summary>
    /// おめかし消しゴムモードの最初のステージ配置処理
    /// </summary>
    private void CreateFirstStage()
    {
        //デバッグモード
        GoEraserStageObject pref;
        GameObject stageFirstObj;
        GameObject stageSecondObj;
        GameObject stageThirdObj;
        if (isDebug)
        {
            // ゲームを試験的に見る場合を想定
            // 指定されていない場合は、プレハブ0番目になる
            if (debugStagePrefab.Length < 1)
            {
                pref = stagePrefab[0];
            }
            else
            {
                pref = debugStagePrefab[0];
            }
            //最初のステージを一個前に召喚しておく
            stageFirstObj = Instantiate(pref.gameObject);
            stageFirstObj.gameObject.transform.parent = this.gameObject.transform;
            // The first segment goes to slot 2, not slot 0, which leaves slots 0 and 1 empty so
            // CreateNextStage fills them by shifting before it starts destroying old segments.
            mStageObject[2] = stageFirstObj.GetComponent<GoEraserStageObject>();
            mStageObject[2].SetStageNo(0);
            stageFirstObj.gameObject.transform.localPosition = new Vector3(0.0f, -(2.2f), 0.0f);
            mStageObject[2].SetStageType(GoEraserStageObject.STAGE_TYPE.NORMAL);

            // 一つ目
            if (debugStagePrefab.Length >= 2)
            {
                pref = debugStagePrefab[1];
            }
            else
            {
                pref = stagePrefab[0];
            }
            stageSecondObj = Instantiate(pref.gameObject);
            stageSecondObj.transform.parent = this.gameObject.transform;
            mStageObject[3] = stageSecondObj.GetComponent<GoEraserStageObject>();
            mStageObject[3].SetStageNo(1);
            // CalcManager.mCalcFloat is a shared scratch value written just before use: it holds
            // how far the pivot sits ahead of the start anchor in z. Adding it to the previous end
            // anchor's z puts the new start anchor on that end. For example, a pivot at 0 with the
            // start anchor at -10 gives 10, and an end anchor at 50 then puts the pivot at 60.
            CalcManager.mCalcFloat = stageSecondObj.transform.position.z - mStageObject[3].GetStartAnchor().position.z;
            // This segment uses the first segment's end anchor local z and sets its local
            // position, while the third and later segments use world positions and copy x and y
            // from slot 3.
            stageSecondObj.transform.localPosition = new Vector3(0.0f, -(2.2f), mStageObject[2].GetEndAnchor().localPosition.z + CalcManager.mCalcFloat);
            mStageObject[3].SetStageType(GoEraserStageObject.STAGE_TYPE.NORMAL);

            // 二つ目
            if (debugStagePrefab.Length >= 3)
            {
                pref = debugStagePrefab[2];
            }
            else
            {
                pref = stagePrefab[0];
            }
            stageThirdObj = Instantiate(pref.gameObject);
            stageThirdObj.transform.parent = this.gameObject.transform;
            mStageObject[4] = stageThirdObj.GetComponent<GoEraserStageObject>();
            mStageObject[4].SetStageNo(2);

            CalcManager.mCalcFloat = stageThirdObj.transform.position.z - mStageObject[4].GetStartAnchor().position.z;
            stageThirdObj.transform.position = new Vector3(
                mStageObject[3].transform.position.x,
                mStageObject[3].transform.position.y,
             mStageObject[3].GetEndAnchor().position.z + CalcManager.mCalcFloat);
            mStageObject[4].SetStageType(GoEraserStageObject.STAGE_TYPE.NORMAL);
            return;
        }

        //最初のステージを一個前に召喚しておく
        stageFirstObj = Instantiate(stagePrefab[0].gameObject);
        // Stage numbers 0 to 2 match the prefab indices, which is why mCreateStageNo starts at 2.
        stageFirstObj.gameObject.transform.parent = this.gameObject.transform;
        mStageObject[2] = stageFirstObj.GetComponent<GoEraserStageObject>();
        mStageObject[2].SetStageNo(0);
        stageFirstObj.gameObject.transform.localPosition = new Vector3(0.0f, -(2.2f), 0.0f);
        mStageObject[2].SetStageType(GoEraserStageObject.STAGE_TYPE.NORMAL);

        // 一つ目
        stageSecondObj = Instantiate(stagePrefab[1].gameObject);
        stageSecondObj.transform.parent = this.gameObject.transform;
        mStageObject[3] = stageSecondObj.GetComponent<GoEraserStageObject>();
        mStageObject[3].SetStageNo(1);
        CalcManager.mCalcFloat = stageSecondObj.transform.position.z - mStageObject[3].GetStartAnchor().position.z;
        stageSecondObj.transform.localPosition = new Vector3(0.0f, -(2.2f), mStageObject[2].GetEndAnchor().localPosition.z + CalcManager.mCalcFloat);
        mStageObject[3].SetStageType(GoEraserStageObject.STAGE_TYPE.NORMAL);

        // 二つ目
        stageThirdObj = Instantiate(stagePrefab[2].gameObject);
        stageThirdObj.transform.parent = this.gameObject.transform;
        mStageObject[4] = stageThirdObj.GetComponent<GoEraserStageObject>();
        mStageObject[4].SetStageNo(2);
        CalcManager.mCalcFloat = stageThirdObj.transform.position.z - mStageObject[4].GetStartAnchor().position.z;
        stageThirdObj.transform.position = new Vector3(
                mStageObject[3].transform.position.x,
                mStageObject[3].transform.position.y,
                mStageObject[3].GetEndAnchor().position.z + CalcManager.mCalcFloat);
        mStageObject[4].SetStageType(GoEraserStageObject.STAGE_TYPE.NORMAL);
    }

    /// <summary>
    /// おめかし消しゴムモードの次のステージ配置処理
    /// </summary>
    /// <param name="_eraserPos">おめかし消しゴムの座標</param>
    public void CreateNextStage(Vector3 _eraserPos)
    {
        // Nothing happens until CreateFirstStage has filled slot 2.
        if (mStageObject[2] == null) { return; }

        if (_eraserPos.z > mStageObject[2].GetEndAnchor().position.z)
        {
            // Stops when the last prefab (in debug mode, the last debug prefab) is already placed;
            // the window then no longer shifts and the course ends.
            if (mCreateStageNo >= STAGE_PREFAB_NUM - 1 || (isDebug && debugStagePrefab.Length <= mCreateStageNo + 1)) { return; }
            // The oldest segment is destroyed only when slot 0 is filled, and slot 0 is still
            // empty during the first two shifts.
            if (mStageObject[0] != null)
            {
                Destroy(mStageObject[0].gameObject);
            }
            // Each slot takes the next slot's content only if that content is non-null, so the
            // empty leading slots fill in turn. Traced: [-, -, A, B, C] becomes [-, A, B, C, D]
            // after the first shift and [A, B, C, D, E] after the second, and the third shift
            // destroys A.
            for (int i = 0; i < mStageObject.Length - 1; i++)
            {
                if (mStageObject[i + 1] != null)
                {
                    mStageObject[i] = mStageObject[i + 1];
                }
            }

            //生成ステージ
            mCreateStageNo++;
            // The guard above keeps the incremented mCreateStageNo at most STAGE_PREFAB_NUM-1.
            // With 5 prefabs, for example, indices 3 and 4 are placed, and the next pass stops
            // because 4 >= 4.
            GoEraserStageObject pref = stagePrefab[mCreateStageNo];
            if (isDebug)
            {
                if (debugStagePrefab.Length > mCreateStageNo)
                {
                    pref = debugStagePrefab[mCreateStageNo];
                }
                else { return; }
            }
            //生成
            GameObject obj = Instantiate(pref.gameObject);
            obj.transform.parent = this.gameObject.transform;
            mStageObject[4] = obj.GetComponent<GoEraserStageObject>();
            CalcManager.mCalcFloat = obj.transform.position.z - mStageObject[4].GetStartAnchor().position.z;
            obj.transform.position = new Vector3(
                mStageObject[3].transform.position.x,
                mStageObject[3].transform.position.y,
                mStageObject[3].GetEndAnchor().position.z + CalcManager.mCalcFloat);

            // Type and number come from the instance name, which Instantiate derives from the
            // prefab; for example, StageGroup_3(Clone) becomes NORMAL with stage number 3.
            if (mStageObject[4].gameObject.name.StartsWith("StageGroup"))
            {
                mStageObject[4].SetStageNo(mCreateStageNo);
                mStageObject[4].SetStageType(GoEraserStageObject.STAGE_TYPE.NORMAL);
            }
            else if (mStageObject[4].gameObject.name.StartsWith("BetWeenStage"))
            {
                // A between segment is numbered one below mCreateBetweenStageNo, and a result
                // below zero wraps to BETWEEN_STAGE_OBJECT_MAX-1: a value of 0 gives -1, so the
                // number becomes 3.
                CalcManager.mCalcInt = (mCreateBetweenStageNo - 1);
                if (CalcManager.mCalcInt < 0) { CalcManager.mCalcInt = (BETWEEN_STAGE_OBJECT_MAX - 1); }
                mStageObject[4].SetStageNo(CalcManager.mCalcInt);
                mStageObject[4].SetStageType(GoEraserStageObject.STAGE_TYPE.BETWEEN);
            }
            else
            {
                mStageObject[4].SetStageNo(mCreateStageNo);
                mStageObject[4].SetStageType(GoEraserStageObject.STAGE_TYPE.NORMAL);
            }
            return;
        }
    }

    public GoEraserStageObject GetGoalStage()
    {
        // Scans from slot 4 down and returns the first filled slot, which is the most recently
        // placed segment; if every slot is empty it returns slot 0, which is null.
        for (int i = mStageObject.Length - 1; i >= 0; i--)
        {
            if (mStageObject[i] != null)
            {
                return mStageObject[i];
            }
        }
        return mStageObject[0];
    }
}
