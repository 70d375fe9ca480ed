/*
 * Rotates and poses the eraser model shown on the selection screen. Each frame, Update reads the
 * touch state. A touch that starts on mHitCheck lets drag deltas spin the object returned by
 * mSceneEraserSelect and switches off automatic spinning. Otherwise, automatic spinning turns that
 * object about the world Y axis outside the online scene. SetEraserScale sizes a model from
 * mEraserScale, sets fixed local angles for listed eraser numbers and turns automatic spinning
 * back on. CalcManager.mCalcVector3 is a shared scratch vector that Awake and Update overwrite
 * before each use.
 */
using UnityEngine;

public class SelectPuckManager : MonoBehaviour
{

	/// <summary>
	/// Rotate takes degrees, so 4π gives about 12.57 degrees per second. At 60 frames per second
	/// that is about 0.21 degrees a frame, or one full turn in about 28.6 seconds.
	/// </summary>
	private float SELECT_OBJ_ROT = Mathf.PI * 4;
	public GameObject[] mSelectPuckObj;
	Quaternion		mDefRot;
	public GameObject mHitCheck;
	public GameObject mSelectEraserAnchor;
	public Scene_PuckSelect mSceneEraserSelect;
	bool mTouchFlg;
	bool mAutoRotFlg;

	private SelectObjectEraser[] mSelectObjectEraser;
	public void	Awake()
	{
		CalcManager.mCalcVector3.x = 40;
		CalcManager.mCalcVector3.y = 240;
		CalcManager.mCalcVector3.z = 20;
		// mDefRot takes the Euler angles (40, 240, 20) in degrees. The shared vector is reused
		// later, so the rotation is captured here.
		mDefRot = Quaternion.Euler(CalcManager.mCalcVector3);



		mTouchFlg = false;
		// Automatic spinning starts on. After any drag it stays off until SetEraserScale turns it
		// back on.
		mAutoRotFlg = true;

	}
	public void	SetSelectPuckNo( int _no ,int colorType = 0)
	{
	}
	public int	GetSelectPuckNo()
	{
		return 0;
	}
	public void	ResetRot()
	{
	}


	/// <summary>
	/// Uniform scale for each eraser number below ERASER_FIRST_NO. SetEraserScale indexes this
	/// array directly, so any number that reaches the lookup must lie within the array's length.
	/// </summary>
	private float[]		mEraserScale = new float[]
	{
		30.0f,		1200.0f,	50.0f,	20.0f,		35.0f,		30.0f,		3000.0f,	1300.0f,	35.0f,40.0f,		35.0f,		30.0f,		24.0f,		20.0f,		25.0f,		27.0f,		30.0f,
		18.0f,		90.0f,		90.0f,	20.0f,		800.0f,		800.0f,		1500.0f,	1000.0f,	300.0f,		2500.0f,	30.0f,		1500.0f,		28.0f,		25.0f,		27.0f,		30.0f,
		700.0f,		250.0f,		350.0f,	350.0f,		350.0f,		400.0f,		500.0f,		350.0f,		350.0f,		10.0f,		35.0f,		26.0f,		30.0f,		25.0f,		1500.0f,		380.0f,
		380.0f,		380.0f,		430.0f,	300.0f,		320.0f,		350.0f,		300.0f,		400.0f,		340.0f,		400.0f,		350.0f,		350.0f,		360.0f,		330.0f,		350.0f,
		400.0f,		380.0f,		250.0f,	350.0f,		400.0f,		400.0f,		280.0f,		280.0f,		280.0f,		280.0f,		260.0f,		260.0f,		300.0f,		300.0f,		280.0f,
		300.0f,		300.0f,		300.0f,	300.0f,		280.0f,		260.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,
		280.0f,		280.0f,		280.0f,	280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		300.0f,		300.0f,		300.0f,		300.0f,
		300.0f,		300.0f,		300.0f,	300.0f,		300.0f,		300.0f,		300.0f,		280.0f,		280.0f,		280.0f,		280.0f,		300.0f,		300.0f,		280.0f,		280.0f,
		280.0f,		280.0f,		280.0f,	20.0f,		20.0f,		18.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		250.0f,		280.0f,
		280.0f,		280.0f,		280.0f,	280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,
		280.0f,		280.0f,		280.0f,	280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,		280.0f,
		280.0f,		280.0f,		280.0f,	280.0f,		280.0f,		280.0f,		380.0f,		280.0f,		280.0f,		280.0f,		280.0f
	};

	public void Update()
	{
		//タッチ判定
		if (SingletonCustom<TouchManager>.Instance.TouchFlg(0) == true ) {
			// mTouchFlg is set only when the touch hits mHitCheck, but it is cleared only when no
			// touch is held. A drag that starts on the object therefore keeps rotating it after
			// the finger leaves the object.
			if (SingletonCustom<TouchManager>.Instance.CheckHitObject (mHitCheck)) {
				mTouchFlg	= true;
			}
		} else {
			// Releasing the touch clears the flag but does not turn automatic spinning back on.
			mTouchFlg	= false;
		}

		//タッチされていたら手動回転
		if (mTouchFlg == true) {
			// Vertical drag becomes rotation about world X, and horizontal drag becomes rotation
			// about world Y with the sign flipped. For example, a delta of (10, -4) rotates the
			// object by (-4, -10, 0) degrees this frame.
			CalcManager.mCalcVector3.x = SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos ().y;
			CalcManager.mCalcVector3.y = -SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos ().x;
			CalcManager.mCalcVector3.z = 0.0f;
			// Rotate adds to the object's current rotation each frame rather than replacing it.
			mSceneEraserSelect.GetSelectEraserObject ().transform.Rotate( CalcManager.mCalcVector3 , Space.World );
			mAutoRotFlg = false;	//オート回転停止
		}
		//オート回転
		if(	(mAutoRotFlg == true) &&
		    (SingletonCustom<SceneManager>.Instance.CheckNowScene(SceneManager.SCENE_TYPE.ONLINE) == false) &&
		    mSceneEraserSelect.GetSelectEraserObject() != null ) {
			// Skipped in the ONLINE scene and when no object is selected. Scaling by deltaTime
			// keeps the speed independent of frame rate, and Space.World spins about the scene's
			// up axis whatever pose SetEraserScale set.
			mSceneEraserSelect.GetSelectEraserObject().transform.Rotate( new Vector3( 0.0f , SELECT_OBJ_ROT,0.0f ) * Time.deltaTime , Space.World );
		}

	}


	public void SetEraserScale(Transform _eraser, int _no)
	{
        // The clamp below changes eraserNo, but the angle switch uses the original _no, so a
        // clamped number takes entry 0's scale and still gets its own angles. The switch has no
        // default, so unlisted numbers such as 61 or 63 keep whatever angles the transform already
        // has.
        int eraserNo = _no;

        // Numbers at or beyond the manager's maximum but below ERASER_FIRST_NO fall back to entry
        // 0. For example, with a maximum of 180, number 182 (if below ERASER_FIRST_NO) gets scale
        // 30.
        if (eraserNo > SingletonCustom<GlobalEraserManager>.Instance.GetEraserMaxNum () - 1 && eraserNo < CustomDataManager.ERASER_FIRST_NO ) {
            eraserNo = 0;
        }

        // Numbers at or above ERASER_FIRST_NO keep whatever scale the transform already has.
        if (eraserNo < CustomDataManager.ERASER_FIRST_NO)
        {
			// 消しゴムスケール
            _eraser.localScale = new Vector3(mEraserScale[eraserNo], mEraserScale[eraserNo], mEraserScale[eraserNo]);
        }

		// 消しゴムの角度
        switch (_no)
        {
            // 0の月
            case 60:
            case 64:
                // These are Unity Euler angles in degrees set in local space, so the pose is
                // relative to the parent transform.
                _eraser.localEulerAngles = new Vector3(300, 0, 0);
                break;
            // 歯ブラシ
            case 65:
            case 69:
                _eraser.localEulerAngles = new Vector3(345, 180, 0);
                break;
            // 鉛筆
            case 62:
                _eraser.localEulerAngles = new Vector3(305, 336, 18);
                break;
            // バイオリン
            case 70:
            case 71:
            case 72:
            case 73:
                _eraser.localEulerAngles = new Vector3(340, 330, 15);
                break;
            // 茶碗
            case 74:
            case 75:
                _eraser.localEulerAngles = new Vector3(349, 184, 346);
                break;
            // アイス
            case 76:
            case 77:
            case 78:
            case 79:
                // This is the same vector as 74 and 75 above and as the groups for 86 to 89 and
                // for 90 and 95 further down. Each group is its own case, so editing one changes
                // only its own numbers.
                _eraser.localEulerAngles = new Vector3(349, 184, 346);
                break;
            // スニーカー
            case 80:
            case 81:
            case 82:
            case 83:
                _eraser.localEulerAngles = new Vector3(348, 348, 10);
                break;
            // ブーツ
            case 84:
                // 84 repeats the vector of 80 to 83 as a separate case.
                _eraser.localEulerAngles = new Vector3(348, 348, 10);
                break;
            // ペンシル
            case 86:
            case 87:
            case 88:
            case 89:
                _eraser.localEulerAngles = new Vector3(349, 184, 346);
                break;
            // ウクレレ
            case 91:
                _eraser.localEulerAngles = new Vector3(53, 138, 310);
                break;
            // 定規
            case 90:
            case 95:
                _eraser.localEulerAngles = new Vector3(349, 184, 346);
                break;
            // ミシン
            case 92:
            case 93:
                // When read back, Unity reports -3 as 357, so this is the same as writing 357.
                _eraser.localEulerAngles = new Vector3(12, -3, 6);
                break;
            // カード
            case 96:
                _eraser.localEulerAngles = new Vector3(48, 133, 305);
                break;
            // バトン1
            case 99:
                _eraser.localEulerAngles = new Vector3(336, 187, 337);
                break;
            // 剣
            case 100:
                _eraser.localEulerAngles = new Vector3(331, 110, 8);
                break;
            // バトン2
            case 101:
                _eraser.localEulerAngles = new Vector3(315, 123, 347);
                break;
            // バトン3
            case 102:
                _eraser.localEulerAngles = new Vector3(330, 306.7f, 47.1f);
                break;
            // バトン4
            case 103:
                _eraser.localEulerAngles = new Vector3(318.7f, 324.1f, 32.2f);
                break;
            // バトン5
            case 104:
                _eraser.localEulerAngles = new Vector3(348.9f, 323.4f, 18.2f);
                break;
            // バトン7
            case 105:
                _eraser.localEulerAngles = new Vector3(294.4f, 192.2f, 304.9f);
                break;
            // バトン6
            case 106:
                _eraser.localEulerAngles = new Vector3(347.4f, 323.1f, 16.7f);
                break;
            // 包丁
            case 108:
                _eraser.localEulerAngles = new Vector3(329, 165, 338);
                break;
            // 武器収集イベント
            // 鎌
            case 117:
                _eraser.localEulerAngles = new Vector3(24, 106, 315);
                break;
            // 手裏剣
            case 118:
                _eraser.localEulerAngles = new Vector3(307, 106, 351);
                break;
            // 短刀
            case 119:
            case 120:
                _eraser.localEulerAngles = new Vector3(337, 160, 322);
                break;
            // ステッキ
            case 123:
            case 124:
                _eraser.localEulerAngles = new Vector3(311, 335, 18);
                break;
            // ギター
            case 125:
                _eraser.localEulerAngles = new Vector3(32, 344, 28);
                break;
            // 銃
            case 126:
                _eraser.localEulerAngles = new Vector3(34, 350, 37);
                break;
            // なぎなた
            case 127:
                _eraser.localEulerAngles = new Vector3(353, 150, 334);
                break;
            // 技師
            // ボックス
            case 131:
            case 133:
            // Case labels need not be adjacent or in numeric order. 176 and 178 share the pose of
            // 131 and 133, and 138 repeats the same vector in its own case.
            case 176:
            case 178:
                _eraser.localEulerAngles = new Vector3(330, 176, 327);
                break;
            // ハンドバッグ
            case 132:
            case 156:
            case 173:
                _eraser.localEulerAngles = new Vector3(325, 303, 46);
                break;
            // 色鉛筆
            case 134:
                _eraser.localEulerAngles = new Vector3( 349, 170 ,320 );
                break;
            // 平皿
            case 135:
            case 136:
                _eraser.localEulerAngles = new Vector3( 346, 331 ,12 );
                break;
            // パターゴルフコラボ
            // ごろ寝人アイテム
            case 137:
                _eraser.localEulerAngles = new Vector3(2,329,20);
                break;
            // 請求書アイテム
            case 138:
                _eraser.localEulerAngles = new Vector3(330, 176, 327);
                break;
            // 瞬足スニーカー
            case 139:
                _eraser.localEulerAngles = new Vector3(0, 338, 14);
                break;
            // メガネ
            case 140:
                _eraser.localEulerAngles = new Vector3(6, 167, 357);
                break;
            // 車
            case 141:
                _eraser.localEulerAngles = new Vector3(289, 120, 337);
                break;
            // オービー
            // OBったら消す石
            case 142:
            case 143:
            case 146:
                _eraser.localEulerAngles = new Vector3(355, 171, 329);
                break;
            // ネッツ
            // FCジョイ
            case 144:
                // This is the same vector as 118, kept as a separate copy.
                _eraser.localEulerAngles = new Vector3(307, 106, 351);
                break;
            // ショッピングカート
            case 145:
                _eraser.localEulerAngles = new Vector3(342, 182, 310);
                break;
            // 読書芸
            // 黒板
            case 147:
                _eraser.localEulerAngles = new Vector3(330, 180, 326);
                break;
            // 漁師
            // ペットボトル
            case 148:
                _eraser.localEulerAngles = new Vector3(338, 179, 336);
                break;
            // 地球儀
            case 149:
            case 160:
                _eraser.localEulerAngles = new Vector3(350, 0.8f, 13);
                break;
            // ハンマー
            case 150:
                _eraser.localEulerAngles = new Vector3(3.4f, 352, 24);
                break;
            // 釣竿
            case 151:
                _eraser.localEulerAngles = new Vector3(4.6f, 344, 31);
                break;
            // ごろ寝道 豆電球
            case 152:
                _eraser.localEulerAngles = new Vector3(338, 179, 336);
                break;
            // ビール
            // チューハイ
            // レモン酒
            // トマト酒
            case 153:
            case 154:
            case 155:
            case 165:
            // 165 and 179 share the pose of 153 to 155 even though their numbers are far apart.
            case 179:
                _eraser.localEulerAngles = new Vector3(338, 340, 7.5f);
                break;
            // トム・ソーヤ
            // バケット
            case 157:
                _eraser.localEulerAngles = new Vector3(301, 123, 338);
                break;
            // あるがままに
            // うならせるアイス
            case 161:
                _eraser.localEulerAngles = new Vector3(343, 178, 324);
                break;
            // ポトフ
            case 162:
                _eraser.localEulerAngles = new Vector3(321, 291, 68);
                break;
            // ステーキ
            case 163:
                _eraser.localEulerAngles = new Vector3(344, 41, 29);
                break;
            // チェルシーロールアイス
            case 164:
                _eraser.localEulerAngles = new Vector3(329, 182, 306);
                break;
            // 編物帳
            case 167:
                _eraser.localEulerAngles = new Vector3(2, 351, 37);
                break;
            // ブランコ
            // シーソー
            case 168:
            case 171:
            case 172:
                _eraser.localEulerAngles = new Vector3(352, 179, 326);
                break;
            // 藁でできた消しゴム
            case 169:
                _eraser.localEulerAngles = new Vector3(0,341,12);
                break;
            // なんか骨
            case 170:

                _eraser.localEulerAngles = new Vector3(323, 309, 36);
                break;
            // どりーむてん
            // ガリガリ君
            case 174:
                _eraser.localEulerAngles = new Vector3(340, 298, 25);
                break;
            // 常識をくだく君
            case 175:
				
                _eraser.localEulerAngles = new Vector3(350, 337, 22);
                break;
            // AぜC君
            case 177:
                _eraser.localEulerAngles = new Vector3(15,287,25);
                break;
        }

        // Turns automatic spinning back on after any drag in Update switched it off, so each newly
        // posed eraser starts spinning again.
        mAutoRotFlg = true;
	}

}
