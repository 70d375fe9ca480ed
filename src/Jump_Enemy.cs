/*
 * Moves a spawned enemy along one world axis at ENEMY_SPEED. When it passes ENEMY_MOVE_LIMIT, the
 * enemy adds itself to Game2D_Jump's static passed count and is destroyed. Each frame the enemy
 * also checks whether the passed count has reached the current wave's quota; if so it resets the
 * counters and advances the wave, and after the third wave it marks the stage as cleared. Only
 * ENEMY_TYPE 0 moves or runs these checks.
 */
using UnityEngine;

public class Jump_Enemy : MonoBehaviour
{
    //上に飛ぶ敵
    [Header("敵のタイプ")]
    [SerializeField]
    private int ENEMY_TYPE;

    //enemyの移動速度
    [Header("敵の速度")]
    [SerializeField]
    private float ENEMY_SPEED;
    //右: 1 下: 2 左 3
    [SerializeField, Header("移動方向: 0 ← 上: 1 ← 右: 2 ← 下: 3 ← 左")]
    private int DIRECT;
    //移動限界
    [Header("行動限界位置")]
    [SerializeField]
    private float ENEMY_MOVE_LIMIT;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 newPos = this.transform.position;

        // When the game pauses the enemy is destroyed and taken off the wave's spawned count, so
        // the spawner makes it again after the pause and the wave can still reach its count.
        if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) { Game2D_Jump.nEnemyNum--; Destroy(this.gameObject); return; }

        switch (ENEMY_TYPE)
        {
            //上に移動する
            case 0:
                // The position is written before the limit test, so the enemy shows at its
                // crossing position in its last frame. Directions 2 and 3 need a limit below the
                // starting value.
                switch (DIRECT)
                {
                    //上に移動
                    case 0:
                        //自分の移動方向*speed
                        newPos.z += ENEMY_SPEED * Time.deltaTime;
                        //transformに移動した分を代入
                        this.transform.position = newPos;
                        //位置が限界位置を超えているならば削除
                        if (newPos.z >= ENEMY_MOVE_LIMIT)
                        {
                            // Counted before Destroy, which takes effect at the end of the frame,
                            // so the wave check below still sees this enemy's pass in the same
                            // frame.
                            Game2D_Jump.nOverEnemyNum++;
                            Destroy(this.gameObject);
                        }
                        break;
                    //右に移動
                    case 1:
                        newPos.x += ENEMY_SPEED * Time.deltaTime;
                        this.transform.position = newPos;
                        if (newPos.x >= ENEMY_MOVE_LIMIT)
                        {
                            Game2D_Jump.nOverEnemyNum++;
                            Destroy(this.gameObject);
                        }
                        break;
                    //下に移動
                    case 2:
                        newPos.z -= ENEMY_SPEED * Time.deltaTime;
                        this.transform.position = newPos;
                        if (newPos.z <= ENEMY_MOVE_LIMIT)
                        {
                            Game2D_Jump.nOverEnemyNum++;
                            Destroy(this.gameObject);
                        }
                        break;
                    //左に移動
                    case 3:
                        newPos.x -= ENEMY_SPEED * Time.deltaTime;
                        this.transform.position = newPos;
                        if (newPos.x <= ENEMY_MOVE_LIMIT)
                        {
                            Game2D_Jump.nOverEnemyNum++;
                            Destroy(this.gameObject);
                        }
                        break;
                }

                // This check runs every frame for every moving enemy, not only the one that
                // passed. Whichever enemy first sees the quota reached advances the wave, and
                // resetting the counters to zero stops the others from advancing it again. For
                // example, with a quota of 3 in wave 0, the third pass makes nOverEnemyNum 3, both
                // counters return to 0, and the spawner starts wave 1.
                switch (Game2D_Jump.nCreateState)
                {

                    case 0:
                        if (Game2D_Jump.nEnmeyNum1 <= Game2D_Jump.nOverEnemyNum)
                        {
                            Game2D_Jump.nEnemyNum = 0;
                            Game2D_Jump.nOverEnemyNum = 0;
                            Game2D_Jump.nCreateState++;
                        }
                        break;
                    case 1:
                        if (Game2D_Jump.nEnmeyNum2 <= Game2D_Jump.nOverEnemyNum)
                        {
                            Game2D_Jump.nEnemyNum = 0;
                            Game2D_Jump.nOverEnemyNum = 0;
                            Game2D_Jump.nCreateState++;
                        }
                        break;
                    case 2:
                        if (Game2D_Jump.nEnmeyNum3 <= Game2D_Jump.nOverEnemyNum)
                        {
                            //リセット
                            Game2D_Jump.nEnemyNum = 0;
                            Game2D_Jump.nOverEnemyNum = 0;
                            // nCreateState becomes 3, which neither this switch nor the spawner
                            // handles, so no further wave changes or spawns happen after the
                            // clear.
                            Game2D_Jump.nCreateState++;

                            //クリア情報を付加
                            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
                        }
                        break;
                }
                break;
        }

    }
}
