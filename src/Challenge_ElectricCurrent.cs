/*
 * Counts contacts between this object and the player's eraser or tagged stage objects, freezes
 * each counted body and plays a contact effect. With IS_MOMENT set, enter events do the counting;
 * otherwise stay events do, and only once the touching eraser or object reports IsStop. Every
 * candidate goes through AddHitCount, which filters repeats and applies an optional per-axis
 * range. It counts at most one hit until GetResetHitData clears the latch, and other code reads
 * the total through GetHitCnt.
 */
using UnityEngine;
using System.Collections.Generic;
using RMC.EventTrigger;
using App;


/// <summary>
/// チャレンジ_電流.
/// </summary>
public class Challenge_ElectricCurrent : MonoBehaviour {

	/// <summary>
	/// 接触時エフェクト.
	/// </summary>
	[SerializeField, Header("接触時エフェクト")]
	private ParticleSystem contactEffect = null;

	/// <summary>
	/// 電流エフェクト.
	/// </summary>
	[Header("電流エフェクト")]
	[SerializeField]
	private ParticleSystem[] electricCurrent;

	/// <summary>
	/// 通電中フラグ.
	/// </summary>
	private bool isEnergization;

	/// <summary>
	/// メイン処理？.
	/// </summary>
	[Header("メイン処理")]
	[SerializeField]
	private bool IS_MAIN;

	/// <summary>
	/// サブ処理配列.
	/// </summary>
	[SerializeField, Header("サブ処理")]
	private Challenge_ElectricCurrent[] subProcessing;

	/// <summary>
	/// 瞬間処理？.
	/// </summary>
	[SerializeField, Header("当たればOK")]
	private bool IS_MOMENT;

	/// <summary>
	/// オブジェクト確認？.
	/// </summary>
	[Header("オブジェクトを確認")]
	[SerializeField]
	private bool IS_OBJ_CHECK;

	/// <summary>
	/// ターゲット確認？.
	/// </summary>
	[Header("ターゲットを確認")]
	[SerializeField]
	private bool IS_TARGET_CHECK;

	/// <summary>
	/// プレイヤー確認？.
	/// </summary>
	[Header("プレイヤーを確認")]
	[SerializeField]
	private bool IS_PLAYER_CHECK = true;

	/// <summary>
	/// 当たりカウント.
	/// </summary>
	private int hitCnt;

	/// <summary>
	/// 当たり？.
	/// </summary>
	private bool isHit;

	/// <summary>
	/// 有効範囲.
	/// </summary>
	[Header("有効範囲(半径)")]
	[SerializeField]
	private float effectiveRange;

	/// <summary>
	/// 有効範囲(X軸)判定.
	/// </summary>
	[Header("有効範囲(X軸判定)")]
	[SerializeField]
	private bool effectiveRangeX;

	/// <summary>
	/// 有効範囲(Y軸)判定.
	/// </summary>
	[Header("有効範囲(Y軸判定)")]
	[SerializeField]
	private bool effectiveRangeY;

	/// <summary>
	/// 有効範囲(Z軸)判定.
	/// </summary>
	[Header("有効範囲(Z軸判定)")]
	[SerializeField]
	private bool effectiveRangeZ;

	/// <summary>
	/// 確認オブジェクト.
	/// </summary>
	private GameObject checkObj;

	/// <summary>
	/// 確認オブジェクト配列.
	/// </summary>
	List<GameObject> mCheckObjList = new List<GameObject>();

	/// <summary>
	/// The list is emptied only here, so an object counted once stays excluded for this component's
	/// lifetime, even after GetResetHitData.
	/// </summary>
	void Start () {
		
		//通過オブジェクトのクリア.
		mCheckObjList.Clear ();
	}
	
	void Update () {

		//フリーズ.
		if (Scene_Challenge.IsDuringGame()==false)return;
	}

	//トリガー.
	void OnTriggerEnter(Collider _col){

		//瞬間ではない場合.
		if (IS_MOMENT == false)return;

		//前回当たり判定に使ったオブジェクトの場合.
		if (checkObj == _col.gameObject)return;

		//プレイヤー確認.
		if (IS_PLAYER_CHECK && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (_col.gameObject) != null) {
			// The eraser's own GameObject is counted rather than the collider that touched, so the
			// list lookup and range checks use the eraser's position.
			AddHitCount (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (_col.gameObject).gameObject);
		} else if ((IS_OBJ_CHECK && Challenge_Data.CheckTagObject (_col.gameObject)) || (IS_TARGET_CHECK && Challenge_Data.CheckTagTarget (_col.gameObject))) {
			// Each tag test applies only when its inspector flag is on; with both flags off,
			// contacts from anything but the player are ignored.
			AddHitCount (_col.gameObject);
		}
	}

	//コリジョン.
	void OnCollisionEnter(Collision _col){

		//瞬間ではない場合.
		if (IS_MOMENT == false)return;

		//前回当たり判定に使ったオブジェクトの場合.
		if (checkObj == _col.gameObject)return;

		//プレイヤー確認.
		if (IS_PLAYER_CHECK && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (_col.gameObject) != null) {
			AddHitCount (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (_col.gameObject).gameObject);
		}

		// This is not chained with else, so one contact can pass both tests; the isHit latch in
		// AddHitCount lets only the first one add a count.
		if(IS_OBJ_CHECK && Challenge_Data.CheckTagObject (_col.gameObject) || (IS_TARGET_CHECK && Challenge_Data.CheckTagTarget (_col.gameObject))){
			AddHitCount (_col.gameObject);
		}
	}

	//トリガー.
	void OnTriggerStay(Collider _col){

		//瞬間の場合.
		if(IS_MOMENT)return;

		//前回当たり判定に使ったオブジェクトの場合.
		if(checkObj==_col.gameObject)return;

		//プレイヤー確認.
		if(IS_PLAYER_CHECK&&SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject)!=null&&SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).IsStop()){
			AddHitCount(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (_col.gameObject).gameObject);
		}

		if((IS_OBJ_CHECK&&Challenge_Data.CheckTagObject (_col.gameObject))||IS_TARGET_CHECK&&Challenge_Data.CheckTagTarget (_col.gameObject)){
			// Stage objects must also have come to rest, judged by the stage manager's record for
			// that GameObject; a contact for which it returns null is never counted here.
			if(SingletonCustom<Challenge_StageManager>.Instance.GetObj(_col.gameObject)!=null&&SingletonCustom<Challenge_StageManager>.Instance.GetObj(_col.gameObject).IsStop()){
				AddHitCount (_col.gameObject);
			}
		}
	}

	//コリジョン.
	void OnCollisionStay(Collision _col){

		//瞬間の場合.
		if(IS_MOMENT)return;

		//前回当たり判定に使ったオブジェクトの場合.
		if(checkObj==_col.gameObject)return;

		//プレイヤー確認.
		if(IS_PLAYER_CHECK&&SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject)!=null&&SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject).IsStop()){
			AddHitCount(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (_col.gameObject).gameObject);
		}else if((IS_OBJ_CHECK&&Challenge_Data.CheckTagObject (_col.gameObject))||IS_TARGET_CHECK&&Challenge_Data.CheckTagTarget (_col.gameObject)){
			if(SingletonCustom<Challenge_StageManager>.Instance.GetObj(_col.gameObject)!=null&&SingletonCustom<Challenge_StageManager>.Instance.GetObj(_col.gameObject).IsStop()){
				AddHitCount (_col.gameObject);
			}
		}
	}

	//あたりをカウント.
	void AddHitCount(GameObject _obj){

		//カウントしている場合.
		if (mCheckObjList.IndexOf (_obj) >= 0)return;

		//有効範囲が設定されている場合.
		if(effectiveRange>0.0f){

			//X軸判定の場合.
			if(effectiveRangeX){

				// Range check on each enabled axis: with effectiveRange 1.5 and X on, a body at
				// x=4 seen from x=2 is 2 apart and is rejected. A range of zero or less skips
				// every axis test.
				if(Mathf.Abs(transform.position.x-_obj.transform.position.x)>effectiveRange){

					return;
				}
			}

			//Y軸判定の場合.
			if(effectiveRangeY){

				if(Mathf.Abs(transform.position.y-_obj.transform.position.y)>effectiveRange){

					return;
				}
			}

			//Z軸判定の場合.
			if(effectiveRangeZ){

				if(Mathf.Abs(transform.position.z-_obj.transform.position.z)>effectiveRange){

					return;
				}
			}
		}

		//前回と同じものでなければ.
		if (isHit == false) {

			Debug.Log ("_obj = "+_obj.name);

			// Only GetResetHitData clears this, so until then every later contact returns without
			// counting, even from objects not yet in the list.
			isHit = true;

			//前回当たり判定に使ったオブジェクト.
			checkObj = _obj;

			//追加.
			mCheckObjList.Add(_obj);

			//当たりカウント.
			hitCnt++;

			//方向キーを固定.
			if(_obj.rigidbody!=null){
				// Making the counted body kinematic stops physics from moving it any further.
				_obj.rigidbody.isKinematic = true;
			}

			//接触時エフェクト.
			if (contactEffect != null && contactEffect.isPlaying == false) {
				// Play is skipped while the effect is still running, so it is not restarted in the
				// middle.
				contactEffect.Play ();
			}

		}
	}

	/// <summary>
	/// あたりカウントを減らす.
	/// </summary>
	private void ReduceHitCount(){

		isHit = false;
		checkObj = null;
		hitCnt--;
	}

	/// <summary>
	/// あたりカウントを取得.
	/// </summary>
	public int GetHitCnt(){

		return hitCnt;
	}

	/// <summary>
	/// あたりデータをリセット.
	/// </summary>
	public void GetResetHitData(){

		// Clears the latch and the count but leaves mCheckObjList as it is, so objects counted
		// before still cannot count again.
		isHit = false;
		checkObj = null;
		hitCnt = 0;
	}
}
