/*
 * Moves this object along an iTweenPath once it may start: after the game starts when START_WAIT
 * is set, and after START_DERAY seconds. With END_STOP it stops the tween when the stage is
 * cleared or failed; Pause, Resume and Stop let other scripts control it.
 */
using UnityEngine;

public class Challenge_MovePath : MonoBehaviour
{
	[HeaderAttribute("ゲーム開始を待つ")]
	[SerializeField]
	private bool START_WAIT = true;
	[SerializeField]
	private float START_DERAY;					//遅延時間

	[SerializeField][Header("ループの種類")]
	private iTween.LoopType loopType;
	[SerializeField][Header("Easeの種類")]
	private iTween.EaseType easeType;
	[SerializeField][Header("移動パス")]
	private iTweenPath movePath;
	[SerializeField][Header("終了時停止")]
	private bool END_STOP = true;				// クリア・失敗でストップ制御
	[HeaderAttribute("移動する時間")]
	[SerializeField]
	private float MOVE_TIME = 2.0f;				//移動する時間

	private bool isMoveStart;					//trueであれば移動処理を行っている
	private float delayTime;					//遅延用
	
	private bool isItweenStop;

	private void Awake()
	{
		delayTime = START_DERAY;
	}
	
	private void Update()
	{
		if (START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg())
			return;
		
		// ゲームクリア・ゲーム失敗でストップ制御
		if (END_STOP)
		{
			// Checked before the delay countdown, so a mover still waiting never starts after the
			// game has ended.
			if (SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed()
				|| SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()
				|| SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile())
			{
				// iTween.Stop runs once, but Update keeps returning here every frame afterwards.
				if (!isItweenStop)
				{
					isItweenStop = true;
					iTween.Stop(gameObject);
				}
				return;
			}
		}

		if (delayTime > 0.0f)
		{
			delayTime -= Time.deltaTime;
			return;
		}

        //始めのみ移動開始
        if (!isMoveStart)
        {
            iTween.MoveTo(gameObject, iTween.Hash(
                iTween.PARAM_LIST.TIME, MOVE_TIME,
				iTween.PARAM_LIST.PATH, iTweenPath.GetPath(movePath.pathName, movePath.transform.position),
                iTween.PARAM_LIST.LOOP_TYPE, loopType,
                iTween.PARAM_LIST.EASE_TYPE, easeType
                ));

            isMoveStart = true;
        }
	}

	//! @fn 一時停止
	public void Pause()
	{
		iTween.Pause(gameObject);
	}

	//! @fn 再開
	public void Resume()
	{
		iTween.Resume(gameObject);
	}
	
	//! @fn 停止
	public void Stop(bool _isMoveStart = false)
	{
		iTween.Stop(gameObject);

		// True marks the move as started, so Update will not launch the tween again after this
		// stop.
		if (_isMoveStart)
		{
			isMoveStart = true;
		}

	}
}
