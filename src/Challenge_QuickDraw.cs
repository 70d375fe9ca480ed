/*
 * Each frame, counts fallen or dropped targets, split by whether the enemy knocked them over, and
 * ends the stage when either side reaches FALL_NUM.
 */
using UnityEngine;

public class Challenge_QuickDraw : MonoBehaviour {
	[SerializeField]
	private QuickDraw_Target[] mTarget;
	[SerializeField]
	private int FALL_NUM;

	private int mFallNum;
	private int mEnemyFallNum;

	void Start () {
	
	}
	
	void Update () {
		mFallNum = 0;
		mEnemyFallNum = 0;
		for(int i = 0; i < mTarget.Length; i++){
			if(mTarget[i].GetFallFlg() || mTarget[i].IsDrop() )
			{
				if(mTarget[i].GetEnemyFall()) {
					mEnemyFallNum++;
				}else{
					mFallNum++;
				}	
			}
		}
		Debug.Log("転倒数 : 自分 = " + mFallNum + " : 敵 = " + mEnemyFallNum );
		// The player's count is checked first, so with FALL_NUM 3 and both sides at 3 in the same
		// frame, the stage clears.
		if(mFallNum >= FALL_NUM){
			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
		}else if(mEnemyFallNum >= FALL_NUM) {
			Debug.Log("プレイヤー負け");
			SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
		}
	}
}
