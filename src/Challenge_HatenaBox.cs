/*
 * Releases a fixed set of objects, one per player hit, from just above an item box. It reports a
 * once-failure while the box has dropped before all of them are out. OnCollisionEnter advances
 * mDropCnt through mObject with a DROP_INTERVAL cooldown that Update counts down.
 */
using UnityEngine;

public class Challenge_HatenaBox : MonoBehaviour
{

    private const float CREATE_HEIGHT_OFFSET = 0.7f;
    private const float ITEM_SPEED = 1.5f;
    private const float INITIAL_VELOCITY_Y = 4.0f;

    private int mDropCnt;
    [SerializeField] private GameObject[] mObject;
    [SerializeField] private Challenge_Object mItemBox;
    private float mDropInterval;

    private float DROP_INTERVAL = 0.5f;


    void Start()
    {
        mDropCnt = 0;
        mDropInterval = 0.0f;
    }

    void Update()
    {
        Debug.Log( "mDropCnt = " + mDropCnt );

        // 全て出し切る前に落ちていたらライフを減らす
        if (mDropCnt < mObject.Length &&
            mItemBox.IsDrop())
        {
            // Called every frame while the box is dropped and objects remain, not just once.
            SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed( true );
            Debug.Log( "Challenge_StageManager.Instance.SetGameOnceFailed(true);" );
        }

        // 落ちた場合のログ
        if (mItemBox.IsDrop())
        {
            Debug.Log( "mItemBox.IsDrop()" );
        }

        mDropInterval -= Time.deltaTime;
    }

    private void OnCollisionEnter( Collision col )
    {
        if (col.gameObject.tag == Challenge_Data.TAG_PLAYER)
        {
            if (mDropCnt < mObject.Length &&
                mDropInterval <= 0.0f)
            {
                CalcManager.mCalcVector3.x = mItemBox.transform.position.x;
                CalcManager.mCalcVector3.y = mItemBox.transform.position.y + CREATE_HEIGHT_OFFSET;
                CalcManager.mCalcVector3.z = mItemBox.transform.position.z;
                mObject[mDropCnt].transform.position = CalcManager.mCalcVector3;

                // Random.Range with ints excludes the upper bound, giving 0 or 1, so each axis
                // gets -1.5 or +1.5: one of four diagonal launches, always with upward speed 4.
                CalcManager.mCalcVector3.x = ( Random.Range( 0, 2 ) * 2 - 1 ) * ITEM_SPEED;
                CalcManager.mCalcVector3.y = INITIAL_VELOCITY_Y;
                CalcManager.mCalcVector3.z = ( Random.Range( 0, 2 ) * 2 - 1 ) * ITEM_SPEED;
                mObject[mDropCnt].rigidbody.velocity = CalcManager.mCalcVector3;

                mObject[mDropCnt].rigidbody.useGravity = true;
                mDropCnt++;
                // Hits less than 0.5 seconds apart release nothing, and once mDropCnt reaches
                // mObject.Length further hits are ignored.
                mDropInterval = DROP_INTERVAL;
            }
        }
    }
}
