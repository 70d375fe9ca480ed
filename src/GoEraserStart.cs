/*
 * Plays the start-of-game sequence as a chain of StateBaseClass states. STATE_START makes the text
 * opaque and enters the fall stage, where the text pieces scale in one after another and are
 * pushed downward. After FALL_TIME plus the given delay, the game is flagged as started, a whistle
 * plays, and the start eraser slides toward -x for ERASER_MOVE_TIME. The text then fades out over
 * DELETE_TIME, and the sequence rests in an empty end state. IsGameStart reports the flag set at
 * the crash stage.
 */
using UnityEngine;

public class GoEraserStart : StateBaseClass {

  public tk2dSpriteController[] mStartText;

  public tk2dSpriteController mStartEraser;
  public float FADE_TIME = 0.3f;
  public float FADE_DELAY = 0.2f;
  public float FALL_SPEED = 5000;
  public float FALL_TIME = 1.0f;
  public float ERASER_MOVE_SPEED = 3;
  public float ERASER_MOVE_TIME = 2.0f;
  public float DELETE_TIME = 0.5f;
  public float DELETE_DELAY = 0.5f;

  private Vector3 mEraserTargetPos;
  private float mStartDirectionDelay;

  private bool mIsGameStart;

	public override void Init() {
	}

  void OnDisable()
  {
    CancelInvoke();
  }

  public void STATE_START( float _delay = 0.0f )
  {
    mIntervalTime = 3.5f;
    mStartDirectionDelay = _delay;
    SetState( StateFallTextInit, StateFallText, false );
    for ( int i = 0; i < mStartText.Length; ++i )
    {
      mStartText[i].ColorA = 1.0f;
    }
    mEraserTargetPos = mStartEraser.gameObject.transform.position * -1.0f;
  }

  private void StateFallTextInit()
  {
    for ( int i = 0; i < mStartText.Length; ++i )
    {
      // Each piece scales to 1 over FADE_TIME, delayed by FADE_DELAY per index; with the defaults,
      // piece 2 starts at 0.4 s.
      iTween.ScaleTo( mStartText[i].gameObject, iTween.Hash( iTween.PARAM_LIST.X, 1, iTween.PARAM_LIST.Y, 1,
                                                  iTween.PARAM_LIST.TIME, FADE_TIME, iTween.PARAM_LIST.DELAY, FADE_DELAY * (i) ) );
    }
  }

  
  private void StateFallText()
  {
    for ( int i = 0; i < mStartText.Length; ++i )
    {
      // The force is scaled by frame time, so the push per second stays near FALL_SPEED at any
      // frame rate.
      mStartText[i].gameObject.rigidbody.AddForce( Vector3.down.normalized * FALL_SPEED * Time.deltaTime );
    }
    // mStateTime counts from entering this state, so with the defaults and no delay the crash
    // begins after 1 s.
    if ( mStateTime >= FALL_TIME + mStartDirectionDelay )
    {
      SetState( StateEraserCrashInit, StateEraserCrash, false );
    }
  }

  private void StateEraserCrashInit()
  {
    mIsGameStart = true;
    // The whistle plays 0.15 s later; CancelInvoke in OnDisable drops it if the object is disabled
    // first.
    Invoke(nameof(DelayStartSE),0.15f);
  }

  private void DelayStartSE()
  {
    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.WHISTLE);
  }

  private void StateEraserCrash()
  {
    CalcManager.mCalcVector3 = mStartEraser.gameObject.transform.position;
    // Moves the eraser toward -x at ERASER_MOVE_SPEED units per second; the defaults give 3 x 2 s
    // = 6 units.
    CalcManager.mCalcVector3.x -= ERASER_MOVE_SPEED * Time.deltaTime;
    
    mStartEraser.gameObject.transform.position = CalcManager.mCalcVector3;

    for ( int i = 0; i < mStartText.Length; ++i )
    {
      mStartText[i].gameObject.rigidbody.AddForce( Vector3.down.normalized * FALL_SPEED * Time.deltaTime );
    }

    if ( mStateTime > ERASER_MOVE_TIME )
    {
      SetState( StateDestroyInit, StateDestroy, false );
    }
  }

  private void StateDestroyInit()
  {
  }
  
  private void StateDestroy()
  {
    for ( int i = 0; i < mStartText.Length; ++i )
    {
      // Fades over DELETE_TIME, and the state ends when it reaches 0.
      mStartText[i].ColorA = 1.0f - ( mStateTime / DELETE_TIME );
    }

    if ( mStateTime >= DELETE_TIME )
    {
      for ( int i = 0; i < mStartText.Length; ++i )
      {
        // Sets alpha to exactly 0, since the last fade frame can leave it slightly above 0.
        mStartText[i].ColorA = 0.0f;
        mStartEraser.ColorA = 0.0f;
      }
      SetState( StateEndInit, StateEnd, false );
    }
  }

  private void StateEndInit()
  {
  }

  private void StateEnd()
  {
  }

  public float GetDirectionTime()
  {
    // Counts five FADE_DELAY steps whatever the length of mStartText; the defaults give 0.3 + 1.0
    // + 0.5 + 0.5 = 2.3 s.
    return FADE_TIME + FADE_DELAY * 5 + DELETE_DELAY + DELETE_TIME;
  }

  public bool IsGameStart()
  {
    return mIsGameStart;
  }

}
