/*
 * Each frame until the stage ends, checks for footing in a sphere just below the character. With
 * footing, the character stays kinematic and its mover is enabled; without it, gravity takes over
 * and the mover is disabled. Entering a circle around the goal point clears the stage, and the
 * editor gizmos draw both spheres.
 */
using UnityEngine;

public class Stage_CreateRoadForChara : MonoBehaviour
{
	// キャラクターオブジェクト
	[SerializeField, Header("キャラクター")]
	private Challenge_Object chara;

	// キャラクター足場サイズ
	[Header("キャラ足場サイズ"), SerializeField]
	private float charaScaffoldSize;
	
	// 移動クラス
	[SerializeField, Header("移動クラス")]
	private Challenge_ObjMove objMove;

	// 目標座標
	[SerializeField, Header("目標座標")]
	private Vector3 targetPos;

	// 目標座標のサイズ
	[SerializeField, Header("目標地点サイズ")]
	private float targetCircleSize;

	// デフォルト位置
	private Vector3 defPos;


	// Use this for initialization
	void Start()
	{
		defPos = chara.transform.localPosition;
	}

	// Update is called once per frame
	void Update()
	{
		// ゲームクリア・ゲーム失敗・失敗時（１回）のうちどれか一つでも成立していたらＵｐｄｅ以降の処理を行わない
		if (SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) return;

		if (chara != null)
		{
			// While falling, neither the footing nor the goal test runs.
			if (chara.IsFall()) return;

			CalcManager.mCalcVector3 = chara.transform.position;
			// The sphere's centre sits one radius below the character's pivot, so its top touches
			// the pivot. For example, size 0.5 at y 2 gives a sphere from y 1.0 to 2.0.
			CalcManager.mCalcVector3.y -= charaScaffoldSize;

			// 足場にいない場合は落ちる
			if (!Physics.CheckSphere(CalcManager.mCalcVector3, charaScaffoldSize, ~((1 << LayerMask.NameToLayer("Field") | 1 << LayerMask.NameToLayer("Object")))))
			{
				// The layer mask excludes the Field and Object layers, so only colliders on any
				// other layer count as footing.
				chara.rigidbody.isKinematic = false;
				chara.rigidbody.useGravity = true;
				objMove.enabled = false;
			}
			else
			{
				// On footing, physics is switched off so that objMove alone sets the position.
				chara.rigidbody.isKinematic = true;
				chara.rigidbody.useGravity = false;
				objMove.enabled = true;
			}

			// ゴール判定
			if (CalcManager.Length(transform.position + targetPos, chara.transform.position) <= targetCircleSize)
			{
				// targetPos is added to this object's world position without rotation or scale.
				SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
			}
		}
	}

	private void OnDrawGizmos()
	{
		if (chara != null)
		{
			CalcManager.mCalcVector3 = chara.transform.position;
			CalcManager.mCalcVector3.y -= charaScaffoldSize;
			Gizmos.DrawWireSphere(CalcManager.mCalcVector3, charaScaffoldSize);
		}
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position + targetPos, targetCircleSize);
	}
}
