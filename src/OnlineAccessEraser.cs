/*
 * Moves an eraser sprite in a loop from the right (x 600) through the centre (0) to the left
 * (-600) at 5 units per physics step, and uses its opponent's state to decide when to leave the
 * centre. An eraser with num 0 starts at the centre, and any other value starts it at the right.
 */
using UnityEngine;

public class OnlineAccessEraser : MonoBehaviour
{
	//!< 状態
	public enum STATE_TYPE
	{
		RIGHT,	//!< 右
		CENTER,	//!< 中央
		LEFT,	//!< 左
	};

	public STATE_TYPE StateType;

	[SerializeField] private float num; //!< 数字
	[SerializeField] private OnlineAccessEraser oppornent;	//!< 相手（左右衝突用）
	public Vector3 pos;	//!< 座標
	private float speed = 5.0f;	//!< スピード

	// Use this for initialization
	void Start ()
	{
		pos = transform.localPosition;
		
		//!< numによって初期ポジションを変更
		if(num == 0)
		{
			pos.x = 0;
			StateType = STATE_TYPE.CENTER;
		}
		else
		{
			pos.x = 600;
			StateType = STATE_TYPE.RIGHT;
		}

		//!< 座標を反映
		transform.localPosition = pos;
	}

	void FixedUpdate ()
	{
		//!< 右にいる場合
		if(StateType == STATE_TYPE.RIGHT)
		{
			//!< 徐々に左へ動かす
			pos.x -= speed;
			
			if(pos.x < 0)
			{
				//!< ゼロになったら中央へ
				StateType = STATE_TYPE.CENTER;
				pos.x = 0;
			}
		}
		if(StateType == STATE_TYPE.LEFT)
		{
			//!< 徐々に左へ動かす
			pos.x -= speed;
			
			if(pos.x < -600)
			{
				//!< -600を下回ったら右側へ
				StateType = STATE_TYPE.RIGHT;
				pos.x = 600;
			}
		}

		//!< 中央を通過したら左に行く処理
		if(StateType == STATE_TYPE.CENTER && oppornent.pos.x < 230 && oppornent.StateType == STATE_TYPE.RIGHT)
		{
			StateType = STATE_TYPE.LEFT;
		}

		//!< 座標を反映
		transform.localPosition = pos;
	}
}
