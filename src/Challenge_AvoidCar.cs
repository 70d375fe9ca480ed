/*
 * Runs a stream of cars from the pool mCar and clears the stage once all of them have run and the
 * player is at rest. Start puts every car in standby. On each running frame, cars more than 2
 * units below this object are marked dropped, and cars in stop-check are driven at DRIVE_SPEED
 * along z. At random intervals a standby or dropped car is launched from the anchor, until
 * DRIVE_CAR_NUN launches are counted. While the game has not started, or is cleared or failed,
 * moving cars are halted instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class Challenge_AvoidCar : MonoBehaviour {

    // 生成インターバル
    [SerializeField]
    [Label("車発進アンカー")]
    Transform mCarStartAnchor;
    [SerializeField]
    [Label("車発進インターバル範囲")]
    Vector2 CAR_START_INTERVAL_RANGE;
    /// <summary>
    /// Starts at zero, so the first car launches on the first running frame.
    /// </summary>
    float mCarStartInterval;

    // 走る車の数
    [SerializeField]
    [Label("走る車の数")]
    int DRIVE_CAR_NUN;
    int mDriveCarNum;

    [Label("車の速度")]
    [SerializeField]
    float DRIVE_SPEED;

    bool mStopAllCarFlg;

    [SerializeField]
    Challenge_Object[] mCar;

    Challenge_Object mStartCar;

    List<Challenge_Object> mCarList = new List<Challenge_Object>();

	// Use this for initialization
	void Start () {
        mStopAllCarFlg = false;
        for(int i=0;i<mCar.Length;i++)
        {
            mCar[i].STATE_STANDBY();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed()
            || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile())
        {
            for (int i = 0; i < mCar.Length; i++)
            {
                if (!mCar[i].rigidbody.isKinematic)
                {
                    mCar[i].rigidbody.velocity = CalcManager.mVector3Zero;
                }
            }
            return;
        }

        // Assumed true each frame and cleared by any car still driving, so after all launches it
        // tells whether every car has come to rest.
        mStopAllCarFlg = true;

        for (int i=0;i<mCar.Length;i++)
        {
            // 落下チェック
            Vector3 carPos = mCar[i].transform.position;
            if(carPos.y < this.transform.position.y - 2)
            {
                mCar[i].STATE_DROP();
            }

            // 停止しているかチェック
            if (mCar[i].IsStopCheck())
            {
                // CalcManager.mCalcVector3 is a shared scratch vector, so it is zeroed before its
                // fields are set. The car keeps its own y velocity, so gravity still acts.
                CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
                CalcManager.mCalcVector3.z = DRIVE_SPEED;
                CalcManager.mCalcVector3.y = mCar[i].rigidbody.velocity.y;
                mCar[i].rigidbody.velocity = CalcManager.mCalcVector3;

                mStopAllCarFlg = false;
            }
        }

        // 生成
        if (mDriveCarNum < DRIVE_CAR_NUN)
        {
            // インターバルチェック
            mCarStartInterval -= Time.deltaTime;
            if (mCarStartInterval <= 0)
            {
                // スタンバイ中の車を生成
                mCarList.Clear();
                for (int i = 0; i < mCar.Length; i++)
                {
                    if (mCar[i].IsStandby() || mCar[i].IsDrop())
                    {
                        mCarList.Add(mCar[i]);
                    }
                }
                if (mCarList.Count > 0)
                {
                    mStartCar = mCarList[Random.Range(0, mCarList.Count)];

                    // 発進
                    mStartCar.rigidbody.isKinematic = false;
                    mStartCar.rigidbody.velocity = CalcManager.mVector3Zero;
                    CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
                    CalcManager.mCalcVector3.y = 180;
                    mStartCar.transform.rotation = Quaternion.Euler(CalcManager.mCalcVector3);
                    CalcManager.mCalcVector3 = mCarStartAnchor.position;
                    // Spawn x is spread around this object's x by the anchor's local x, e.g. an x
                    // of 10 and a local x of 3 give 7 to 13.
                    CalcManager.mCalcVector3.x = this.transform.position.x + Random.Range(-mCarStartAnchor.localPosition.x, mCarStartAnchor.localPosition.x);
                    mStartCar.transform.position = CalcManager.mCalcVector3;
                    mStartCar.STATE_STOP_CHECK();

                    mDriveCarNum++;
                }
                // The interval is redrawn even when no car was free, so an empty pool only delays
                // the next try.
                mCarStartInterval = Random.Range(CAR_START_INTERVAL_RANGE.x, CAR_START_INTERVAL_RANGE.y);
            }
        }
        else if(mStopAllCarFlg)
        {
            if(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop() || SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStandby())
            {
                SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
            }
        }
	}
}
