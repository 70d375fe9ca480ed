/*
 * Crashes this object when it touches something tagged TAG_TARGET, unless enemyJet reports that it
 * has been destroyed. The touch disables Challenge_Move, removes the Rigidbody, spawns gameObj[0]
 * and gameObj[1] at this position and sets the static bHit. From then on, each frame can move the
 * children under parentObj with new Rigidbodies and lowers the object while its y is above a fixed
 * height. After 60 such frames, the stage is marked once-failed.
 */
using UnityEngine;

public class PlayerJet : MonoBehaviour {

    /// <summary>
    /// Static, so a crash is visible to every reader of PlayerJet.bHit. Start clears it.
    /// </summary>
    public static bool bHit;
    /// <summary>
    /// Frames since the hit. From 60 onward, SetGameOnceFailed is called again every frame.
    /// </summary>
    private int nGameOverCnt;
    public GameObject[] gameObj;

    [SerializeField, Header("子の親を変更するか")]
    private bool changeParentSwitch;
    [Header("子の親とするオブジェクトを指定")] [SerializeField]
    private Transform parentObj;
    [Header("敵")] [SerializeField]
    private EnemyJet enemyJet;

    private bool bBomb;

    // Use this for initialization
    void Start () {
        bHit = false;
        nGameOverCnt = 0;
        bBomb = false;
    }
	
	// Update is called once per frame
	void Update () {

        if (bHit == true)
        {
            if (changeParentSwitch)
            {
                if (bBomb == false)
                {
                    // Each child is moved under parentObj and given a Rigidbody, so physics drives
                    // the pieces instead of this object.
                    foreach (Transform parts in this.transform)
                    {
                        parts.transform.parent = parentObj.transform;
                        parts.gameObject.AddComponent<Rigidbody>();
                        bBomb = false;
                    }
                }

            }

            if (this.transform.position.y > 660.4f)
            {
                Vector3 newPos = this.transform.position;
                // Drops 0.01 per frame, so one unit takes 100 frames. The descent stops once y is
                // at or below 660.4.
                newPos.y -= 0.01f;
                this.transform.position = newPos;
            }

            nGameOverCnt++;
            if (nGameOverCnt >= 60)
            {
                SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // No crash is handled once the enemy has been destroyed.
        if (enemyJet.IsDestroyEnemy()) return;

        if(other.gameObject.tag == Challenge_Data.TAG_TARGET)
        {
            //プレイヤーの行動停止
            this.gameObject.GetComponent<Challenge_Move>().enabled = false;
            //重力も無視
            Destroy(this.gameObject.GetComponent<Rigidbody>());
            // Movement is disabled and the body removed, so after the hit only Update's position
            // changes move this object.
            bHit = true;

            //当たり判定させて移動を停止するから爆発エフェクトとか出して演出を付ける
            Vector3 setPos = this.transform.position;
            GameObject SetObj = gameObj[0];
            GameObject Bomb = Instantiate(SetObj, setPos, transform.rotation) as GameObject;
            Bomb.name = "Damage";

            SetObj = gameObj[1];
            Bomb = Instantiate(SetObj, setPos, transform.rotation) as GameObject;
            Bomb.name = "Smoke";
        }
    }

    /// <summary>
    /// Gives solid contacts the same response as OnTriggerEnter, so the target may be set up as
    /// either a trigger or a collider.
    /// </summary>
    private void OnCollisionEnter(Collision _col)
    {
        if (enemyJet.IsDestroyEnemy()) return;

        if (_col.gameObject.tag == Challenge_Data.TAG_TARGET)
        {
            //プレイヤーの行動停止
            this.gameObject.GetComponent<Challenge_Move>().enabled = false;
            //重力も無視
            Destroy(this.gameObject.GetComponent<Rigidbody>());
            bHit = true;

            //当たり判定させて移動を停止するから爆発エフェクトとか出して演出を付ける

            Vector3 setPos = this.transform.position;
            GameObject SetObj = gameObj[0];
            GameObject Bomb = Instantiate(SetObj, setPos, transform.rotation) as GameObject;
            Bomb.name = "Damage";

            SetObj = gameObj[1];
            Bomb = Instantiate(SetObj, setPos, transform.rotation) as GameObject;
            Bomb.name = "Smoke";
        }
    }
}
