using UnityEngine;

/// <summary>
/// ステージSasukeStageスクリプト.
/// </summary>
public class Stage_SasukeStage : MonoBehaviour
{
	// 鉛筆の道.
	[SerializeField, Header("鉛筆の道")]
	private GameObject[] pencilRoad;

	// 回転値.
	private float rotValue;

	// 回転タイム.
	private float rotTime;

	// 回転制限値.
	private float ROT_VALUE = 5.0f;

	// 回転速度.
	private float ROT_SPEED = 2.0f;

	/// <summary>
	/// 開始処理.
	/// </summary>
	private void Start () {}

	/// <summary>
	/// 更新処理.
	/// </summary>
	private void Update ()
	{
		// rotTime grows without limit, and PingPong folds it into the range 0 to ROT_VALUE
		// degrees.
		rotTime += Time.deltaTime * ROT_SPEED;
		rotValue = Mathf.PingPong(rotTime, ROT_VALUE);

		for(int i = 0;i < pencilRoad.Length;i++)
		{
			// The first pencil swings opposite to all the others.
			pencilRoad [i].transform.SetLocalEulerAnglesY(i != 0 ? -rotValue : rotValue);
		}
	}
}
