/*
 * Runs the opening presentation as a chain of states. STATE_START restores the texts' alpha and
 * enters the falling-text state. The texts scale in one after another and are pushed downward.
 * Next, the eraser slides left while the texts keep falling, and finally the texts fade out before
 * an idle end state. IsGameStart turns true as the eraser phase begins.
 */
using UnityEngine;

public class Challenge_Start : StateBaseClass {
    public float FADE_TIME = 0.3f;
    public float FADE_DELAY = 0.2f;
    public float FALL_SPEED = 5000.0f;
    public float FALL_TIME = 1.0f;

    public float ERASER_MOVE_SPEED = 3.0f;
    public float ERASER_MOVE_TIME = 2.0f;

    public float DELETE_TIME = 0.5f;
    public float DELETE_DELAY = 0.5f;

    public tk2dSpriteController[] mStartText;
    public tk2dSpriteController mStartEraser;

    Vector3 mEraserTargetPos;

    float mStartDirectionDelay;

    bool mIsGameStart;

	public override void Init () {
	}
    public void STATE_START(float _delay = 0)
    {
       mStartDirectionDelay = _delay;
       SetState(StateFallTextInit, StateFallText, false);
       for (int i = 0; i < mStartText.Length; i++)
       {
           mStartText[i].ColorA = 1.0f;
       }
       // The target is the eraser's position mirrored through the world origin; for example, (4,
       // 1, 0) gives (-4, -1, 0).
       mEraserTargetPos = mStartEraser.gameObject.transform.position * -1.0f;
    }	

    void StateFallTextInit()
    {
        for (int i = 0; i < mStartText.Length; i++)
        {
            // Each text scales to 1 after FADE_DELAY × i; with the defaults, text 2 starts at 0.4
            // s.
            iTween.ScaleTo(mStartText[i].gameObject, iTween.Hash(iTween.PARAM_LIST.X, 1,
                iTween.PARAM_LIST.Y, 1,
                iTween.PARAM_LIST.TIME, FADE_TIME,
                iTween.PARAM_LIST.DELAY, FADE_DELAY * i));
        }
    }
    void StateFallText()
    {
        for (int i = 0; i < mStartText.Length; i++)
        {
            // Each text object needs a rigidbody. The force is scaled by deltaTime, so the push
            // per frame follows frame length.
            mStartText[i].gameObject.rigidbody.AddForce(Vector3.down.normalized * FALL_SPEED * Time.deltaTime);
        }
        // This state lasts FALL_TIME plus the delay passed to STATE_START; for example, 1.0 + 0.5
        // gives 1.5 s.
        if (mStateTime >= FALL_TIME + mStartDirectionDelay)
        {
            SetState(StateEraserCrashInit, StateEraserCrash, false);
        }
    }

    void StateEraserCrashInit()
    {
        // The game-start flag is raised before the texts fade and is not cleared anywhere here.
        mIsGameStart = true;
    }
    void StateEraserCrash()
    {
        CalcManager.mCalcVector3 = mStartEraser.gameObject.transform.position;
        // The eraser moves left at ERASER_MOVE_SPEED units per second, so the defaults move it 3 ×
        // 2 = 6 units.
        CalcManager.mCalcVector3.x -= ERASER_MOVE_SPEED * Time.deltaTime;
        mStartEraser.gameObject.transform.position = CalcManager.mCalcVector3;
        for (int i = 0; i < mStartText.Length; i++)
        {
            mStartText[i].gameObject.rigidbody.AddForce(Vector3.down.normalized * FALL_SPEED * Time.deltaTime);
        }
        if (mStateTime > ERASER_MOVE_TIME)
        {
            SetState(StateDestroyInit, StateDestroy, false);
        }
    }

    void StateDestroyInit()
    {
    }
    void StateDestroy()
    {
        for (int i = 0; i < mStartText.Length; i++)
        {
            // Alpha fades over DELETE_TIME, and the state ends when it reaches 0.
            mStartText[i].ColorA = 1.0f - mStateTime / DELETE_TIME;
        }

        // Setting alpha to exactly 0 replaces the last computed value, which goes negative once
        // mStateTime passes DELETE_TIME.
        if (mStateTime >= DELETE_TIME)
        {
            for (int i = 0; i < mStartText.Length; i++)
            {
                mStartText[i].ColorA = 0;
                mStartEraser.ColorA = 0;
            }
            SetState(StateEndInit, StateEnd, false);
        }
    }
    
    void StateEndInit()
    {
    }
    void StateEnd()
    {
    }

    public float GetDirectionTime()
    {
        // The total is FADE_TIME + 5 × FADE_DELAY + DELETE_DELAY + DELETE_TIME, which is 0.3 + 1.0
        // + 0.5 + 0.5 = 2.3 s with the defaults. FALL_TIME and ERASER_MOVE_TIME are not included.
        return FADE_TIME + FADE_DELAY * 5 + DELETE_DELAY + DELETE_TIME;
    }

    public bool IsGameStart()
    {
        return mIsGameStart;
    }
}
