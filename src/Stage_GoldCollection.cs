/*
 * Drops gold pieces onto a desk one at a time at random intervals and keeps a shadow under each.
 * The shadows update every frame, even before the start or after the end: a shadow shows only
 * while its gold is active, at or above local y 0 and within DESK_RANGE. Each shadow follows its
 * gold's x, z and rotation and shrinks and fades with height. Drops run only after the game starts
 * and while the stage is undecided.
 */
using UnityEngine;

/// <summary>
/// ステージGoldCollectionスクリプト.
/// </summary>
public class	Stage_GoldCollection : MonoBehaviour {

	//金塊.
	[SerializeField,Header("金塊リスト")]
	private	GameObject		[]	goldList;

	//影.
	[SerializeField,Header("影リスト")]
	private	tk2dSpriteController	[]	shadowList;

	//金塊初期高さ.
	[SerializeField,Header("金塊初期高さ")]
	private	float	GOLD_DEF_POS;

	//初期影サイズ.
	[SerializeField,Header("初期影Alpha値")]
	private	float	SHADOW_DEF_ALPHA;
	[SerializeField,Header("初期影サイズ")]
	private	Vector2	SHADOW_DEF_SIZE;

	/// <summary>
	/// Drop offsets: x and z are each picked between 1 and these values with a random sign, so
	/// nothing lands within 1 of the centre lines.
	/// </summary>
	[SerializeField,Header("落下範囲")]
	private	Vector2	DROP_RANGE;
	[SerializeField,Header("落下インターバル")]
	private Vector2 SEED_DROP_INTERVAL;
	
	//机範囲.
	[SerializeField,Header("机範囲")]
	private	Vector2	DESK_RANGE;
	
	private	float	dropInterval	= 0.0f;
	/// <summary>
	/// Index of the next gold to drop; once it reaches goldList.Length, dropping ends.
	/// </summary>
	private	int		dropNo			= 0;
	
	//影アンカー.
	[SerializeField,Header("影アンカー")]
	private	Transform	shadowAnchor;

	//初期化.
	void Start () {
		//種落下インターバルを取得.
		dropInterval	= Random.Range(SEED_DROP_INTERVAL.x,SEED_DROP_INTERVAL.y);
	}
	
	// 更新.
	void Update ()
	{
		// The same index reads goldList, so goldList needs at least as many entries as shadowList.
		for(int i = 0; i < shadowList.Length; ++i){

			//影オブジェクトを取得.
			GameObject	goShadow	= shadowList[i].transform.parent.gameObject;

			//影表示処理.
			goShadow.SetActive
			(
				goldList[i].gameObject.activeSelf &&
				goldList[i].transform.localPosition.y >= 0.0f &&
				goldList[i].transform.localPosition.x >= -DESK_RANGE.x &&
				goldList[i].transform.localPosition.x <= DESK_RANGE.x && 
				goldList[i].transform.localPosition.z >= -DESK_RANGE.y &&
				goldList[i].transform.localPosition.z <= DESK_RANGE.y
			);

			//親トランスフォーム.
			Transform parent = shadowList[i].transform.parent;

			//影のポジション.
			parent.SetPosition
			(
				goldList[i].transform.position.x,
				Mathf.Min(shadowAnchor.position.y,goldList[i].transform.position.y - 0.325f),
				goldList[i].transform.position.z
			);

			//影角度を設定.
			parent.SetEulerAngles
			(
				goldList[i].transform.eulerAngles.x,
				goldList[i].transform.eulerAngles.y,
				goldList[i].transform.eulerAngles.z
			);

			//影サイズを設定.
			shadowList[i].ScaleX = Mathf.Min(1.5f - (goldList[i].transform.localPosition.y / GOLD_DEF_POS),1.0f) * SHADOW_DEF_SIZE.x;
			// The factor 1.5 - y / GOLD_DEF_POS is capped at 1. With GOLD_DEF_POS 4, y 2 or lower
			// gives full size, y 3 gives 0.75 and y 4 gives 0.5.
			shadowList[i].ScaleY = Mathf.Min(1.5f - (goldList[i].transform.localPosition.y / GOLD_DEF_POS),1.0f) * SHADOW_DEF_SIZE.y;

			//影Alpha値を設定.
			shadowList[i].ColorA = Mathf.Min(1.5f - (goldList[i].transform.localPosition.y / GOLD_DEF_POS),1.0f) * SHADOW_DEF_ALPHA;
		}


		// ゲーム開始フラグがfalseなら処理しない.
		if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg () || 
			SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || 
			SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile() ||
			SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()) return;

		//落とす処理.
		if (dropNo < goldList.Length ) {
		
			if (dropInterval <= 0.0f) {
				//種を落とす.
				goldList[dropNo].SetActive(true);
				// Random.Range(0, 2) returns 0 or 1 and picks the sign. The current local y is
				// kept, so the gold falls from its placed height.
				goldList[dropNo].transform.SetLocalPosition(Random.Range(1.0f, DROP_RANGE.x) * (Random.Range(0, 2) != 0 ? 1 : -1), goldList[dropNo].transform.localPosition.y, Random.Range(1.0f, DROP_RANGE.y) * (Random.Range(0, 2) != 0 ? 1 : -1));
				dropNo ++;
				// Later waits add 0.5 s to the random range, so only the first drop can come
				// sooner.
				dropInterval	= 0.5f + Random.Range(SEED_DROP_INTERVAL.x,SEED_DROP_INTERVAL.y);

                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.GOLD_FALLING , false , 0.0f , 1.0f , 1.0f); 
			} else {
				//インターバルを進める.
				dropInterval	-= Time.deltaTime;
			}
			
		}
	}
}
