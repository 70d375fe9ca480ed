/*
 * Plays an opening camera move on the stage's 3D camera. Start shifts the camera by START_POS and
 * sets its field of view to FIELD_OF_VIEW. iTween then brings both back to their original values
 * over MOVE_TIME, after DELAY_TIME, with the same easeOutQuart easing.
 */
using UnityEngine;

// ゲームスタートを呼び出した時にカメラを動かす演出

public class Challenge_StartCameraMove : MonoBehaviour {
	[SerializeField]
	private Vector3 START_POS;									// カメラの最初の動く位置
	private Vector3 mCameraPos;								// カメラ最初オブジェクトの座標値
	[SerializeField]
	private float MOVE_TIME;									// カメラが元の位置になるまでの時間
	[SerializeField]
	private float DELAY_TIME;									// カメラが動くまでの遅延
	[SerializeField]
	private float FIELD_OF_VIEW;								// カメラが寄っている時のビューポート値

	private float mFieldOfView;								// カメラを元に戻すビューポート値

	void Start () {
		// The original position and field of view are read before being overwritten, because they
		// are the end points of the tweens.
		mCameraPos = SingletonCustom<Challenge_StageManager>.Instance.Get3DCamera().transform.position;
		SingletonCustom<Challenge_StageManager>.Instance.Get3DCamera().transform.position = mCameraPos + START_POS;

		//アニメーションの生成
		iTween.MoveTo(SingletonCustom<Challenge_StageManager>.Instance.Get3DCamera().gameObject, iTween.Hash(iTween.PARAM_LIST.X, mCameraPos.x,
		                                                                      iTween.PARAM_LIST.Y, mCameraPos.y,
		                                                                      iTween.PARAM_LIST.Z, mCameraPos.z,
		                                                                      iTween.PARAM_LIST.TIME, MOVE_TIME,
		                                                                      iTween.PARAM_LIST.DELAY, DELAY_TIME,
		                                                                      iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuart));

		mFieldOfView = SingletonCustom<Challenge_StageManager>.Instance.Get3DCamera().fieldOfView;
		SingletonCustom<Challenge_StageManager>.Instance.Get3DCamera().fieldOfView = FIELD_OF_VIEW;
		
		// iTween sends each interpolated value to UpdateHandler on this gameObject, which writes
		// it to the camera.
		iTween.ValueTo(gameObject,iTween.Hash(
			iTween.PARAM_LIST.FROM, FIELD_OF_VIEW,
			iTween.PARAM_LIST.TO, mFieldOfView,
			iTween.PARAM_LIST.TIME, MOVE_TIME,
			iTween.PARAM_LIST.DELAY, DELAY_TIME,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuart,
			iTween.PARAM_LIST.CALL_UPDATE_METHOD, "UpdateHandler"));
	}

	/// <summary>
	/// Called by the ValueTo tween on each update; the camera is fetched anew on every call.
	/// </summary>
	void UpdateHandler (float value) {
		SingletonCustom<Challenge_StageManager>.Instance.Get3DCamera().fieldOfView = value;
	}
}
