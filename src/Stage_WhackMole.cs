/*
 * Runs a whack-a-mole stage. Each dinosaur waits a random interval, then reappears at a random X
 * that keeps clear of the others and of the player's piece, moves along local -Z for a random
 * distance and comes back. Per-dinosaur timing lives in dinosaurData, indexed in step with
 * dinosaurlist and shakeAnchor. Update reads each dinosaur's hit flag; a new hit is counted once
 * through SetIsCheck, shakes its anchor, turns the dinosaur back, and clears the stage when the
 * count reaches CLEAR_NEED_NUM.
 */
using UnityEngine;

/// @brief もぐらたたき
public class Stage_WhackMole : MonoBehaviour {
    [SerializeField]
    [Header("クリア必要数")]
    private float CLEAR_NEED_NUM = 0;
    private int mClearNum = 0;

    // 恐竜達
    [Header("恐竜達")]
    [SerializeField]
    private WhackMole_Dinosaur[] dinosaurlist = null;
    [Header("振動アンカー")]
    [SerializeField]
    private GameObject[] shakeAnchor = null;

    /// <summary>
    /// Per-dinosaur movement state: interval counts down while waiting, and isMove with isReturn
    /// selects the phase, which is waiting, going out or coming back.
    /// </summary>
    public struct DinosaurData
    {
        public float interval;
        public float speed;
        public float distance;
        public bool isMove;
        public bool isReturn;
    }
    DinosaurData[] dinosaurData = null;

    [Header("移動開始インターバル")]
    [SerializeField]
    private Vector2 SEED_INTERVAL = Vector2.zero;
    [SerializeField]
    [Header("移動速度")]
    private Vector2 SEED_SPEED = Vector2.zero;
    [Header("移動距離")]
    [SerializeField]
    private Vector2 SEED_DISTANCE = Vector2.zero;

    [SerializeField]
    [Header("開始座標距離範囲")]
    private float SEED_POSX_RANGE = 0;

    // Use this for initialization
    void Start () {

        // 恐竜のデータを初期化
        dinosaurData = new DinosaurData[dinosaurlist.Length];
        for(int i = 0; i < dinosaurData.Length; ++i)
        {
            // Each SEED vector is passed as Random.Range(x, y), and with float bounds the result
            // may equal either bound.
            dinosaurData[i].interval = 
                Random.Range(SEED_INTERVAL.x, SEED_INTERVAL.y);
            dinosaurData[i].speed =
                Random.Range(SEED_SPEED.x, SEED_SPEED.y);
            dinosaurData[i].distance =
                Random.Range(SEED_DISTANCE.x, SEED_DISTANCE.y);
            dinosaurData[i].isMove = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
	    for(int i = 0; i < dinosaurData.Length; ++i)
        {
            // 恐竜が当たったら
            if (dinosaurlist[i].IsHit() && !dinosaurlist[i].IsCheck())
            {
                // IsCheck is set just below, so a dinosaur that stays hit is counted once until
                // ResetHitData and SetIsCheck(false) run at its next start.
                mClearNum++;

                // Switching to return sends a moving dinosaur back toward its start at once.
                dinosaurData[i].isReturn = true;
                iTween.ShakePosition(shakeAnchor[i],
                    iTween.Hash(iTween.PARAM_LIST.X,0.1f,
                    iTween.PARAM_LIST.Z, 0.1f,
                    iTween.PARAM_LIST.TIME,1.0f,
                    iTween.PARAM_LIST.EASE_TYPE,iTween.EaseType.easeInExpo));

                dinosaurlist[i].SetIsCheck(true);

                // クリアさせる
                if(mClearNum >= CLEAR_NEED_NUM)
                {
                    // CLEAR_NEED_NUM is a float compared with the int count, so a value of 2.5
                    // needs 3 hits.
                    SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
                }
            }

            // 移動待機中
            if(!dinosaurData[i].isMove)
            {
                // 移動ディレイ待ち
                if(dinosaurData[i].interval <= 0)
                {
                    // 待機解除
                    dinosaurData[i].interval = Random.Range(SEED_INTERVAL.x, SEED_INTERVAL.y);
                    // A fresh interval for the next wait is drawn now, together with a new speed
                    // and distance for this run.
                    dinosaurData[i].speed = Random.Range(SEED_SPEED.x, SEED_SPEED.y);
                    dinosaurData[i].distance = Random.Range(SEED_DISTANCE.x, SEED_DISTANCE.y);
                    dinosaurData[i].isMove = true;

                    dinosaurData[i].isReturn = false;

                    dinosaurlist[i].ResetHitData();
                    dinosaurlist[i].SetIsCheck(false);

                    // Retries until the X offset is more than 0.6 from every other dinosaur and
                    // more than 0.6 from the player's piece. For example, with range 2, a
                    // candidate of 0.5 is rejected when another dinosaur sits at 0.9.
                    while (true)
                    {
                        // X座標をランダムに決定(重なって配置されないように番号を調べる)
                        CalcManager.mCalcFloat = Random.Range(-SEED_POSX_RANGE, SEED_POSX_RANGE);

                        if(CheckOverlapPos(dinosaurlist[i].gameObject, CalcManager.mCalcFloat))
                        {
                            continue;
                        }

                        // プレイヤーの目の前に来ない
                        if (Mathf.Abs(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).transform.position.x - (transform.position.x + CalcManager.mCalcFloat)) > 0.6f)
                        {
                            break;
                        }
                    }
                    // The accepted offset is applied as local X.
                    dinosaurlist[i].transform.SetLocalPositionX(CalcManager.mCalcFloat);
                }
                else
                {
                    // インターバルを減らす
                    dinosaurData[i].interval -= Time.deltaTime;
                }
            }
            else if (!dinosaurData[i].isReturn)
            {
                // 奥へ移動
                dinosaurlist[i].transform.AddLocalPositionZ(-dinosaurData[i].speed * Time.deltaTime);

                // 一定距離移動したら折り返す
                if (Mathf.Abs(transform.position.z - dinosaurlist[i].transform.position.z) >= dinosaurData[i].distance)
                {
                    // Distance is measured in world Z between this object and the dinosaur, so a
                    // distance of 1.5 turns the dinosaur back once it is 1.5 units away.
                    dinosaurData[i].isReturn = true;
                }
            }
            else if (dinosaurData[i].isReturn)
            {
                // 手前へ移動
                dinosaurlist[i].transform.AddLocalPositionZ(dinosaurData[i].speed * Time.deltaTime);

                // 元の場所に戻したら移動待機へ
                if (dinosaurlist[i].transform.position.z >= transform.position.z)
                {
                    // Back to waiting, where the interval drawn when this run started now counts
                    // down.
                    dinosaurData[i].isMove = false;
                }
            }
        }
	}

    /// @brief 重ならないかを調べる
    bool CheckOverlapPos(GameObject _obj,float _localPosX)
    {
        // 自分以外を調べる
        for (int i = 0; i < dinosaurlist.Length; ++i)
        {
            // Skips the dinosaur being placed, so its own current X does not block it.
            if (dinosaurlist[i].gameObject != _obj)
            {
                // 近すぎたら重なっている
                if (Mathf.Abs(dinosaurlist[i].transform.localPosition.x - _localPosX) <= 0.6f)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
