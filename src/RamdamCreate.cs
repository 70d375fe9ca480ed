/*
 * Spawns copies of gameObj[0] as children of this object, one every fSpan seconds up to CREATE_MAX
 * in total, while the game has started, is not paused and has not ended. Each spawn goes either at
 * a random x offset within fRange of this object or at a randomly chosen createAnchor.
 */
using UnityEngine;

public class RamdamCreate : MonoBehaviour
{
    [Header("移動開始遅延時間")]
    [SerializeField]
    private float START_DELAY;
    private float startDelay;
    [Header("生成するオブジェクト")]
    [SerializeField]
    public GameObject[] gameObj;
    [Header("範囲で生成するかどうか")]
    [SerializeField]
    public bool isCreateArea;
    [SerializeField]
    [Header("生成範囲")]
    public float fRange;
    [SerializeField]
    [Header("生成指定位置")]
    public Transform[] createAnchor;
    [SerializeField]
    [Header("生成間隔")]
    public float fSpan;

    [SerializeField]
    [Header("最大生成個数")]
    public int CREATE_MAX;
    private int nNum;

    private float fCnt;
    [SerializeField, Header("ゲーム開始を待つ")]
    private bool START_WAIT = true;

    // Use this for initialization
    void Start()
    {
        // The countdown starts at fSpan, so the first spawn also waits a full span.
        fCnt = this.fSpan;
        nNum = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()) return;

        if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) return;

        if (SingletonCustom<Challenge_StageManager>.Instance.IsGameEnd()) return;

        // Once CREATE_MAX is reached the spawner stays idle, since nNum is never lowered when
        // spawned objects go away.
        if (nNum >= CREATE_MAX) return;

        fCnt -= Time.deltaTime;

        if (fCnt <= 0)
        {
            Vector3 pos = this.transform.position;
            //範囲で生成するとき
            Vector3 newPos = pos;
            if (isCreateArea == true)
            {
                if (fRange != 0)
                {
                    // The float Random.Range gives 0 to fRange, then a 5-in-10 roll flips the
                    // sign. For example, fRange 4 gives an x offset between -4 and 4. With fRange
                    // of 0, spawns land on this object's position.
                    float fRa = Random.Range(0, fRange); //ランダム
                    int nRa = Random.Range(0, 10);
                    if (nRa < 5)  //正負
                        fRa *= -1; //違う向きに行く
                    newPos.x -= fRa;
                }
            }
            else
            {
                // Anchor mode ignores this object's position and needs at least one anchor. Int
                // Random.Range excludes its upper bound, so the index stays within the array.
                newPos = createAnchor[Random.Range(0, createAnchor.Length)].position;
            }

            GameObject SetObj = gameObj[0];
            GameObject createObj = Instantiate(SetObj, newPos, transform.rotation) as GameObject;
            createObj.transform.parent = this.transform;
            createObj.name = "SoccerBall";
            nNum++;

            fCnt = fSpan;
        }
    }
}
