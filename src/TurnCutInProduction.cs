/*
 * Plays the cut-in that announces a player's turn. ShowTurnCutIn sets the icon and text sprites
 * for the player and restarts the timers. After the delay, Update fades in at 5 per second,
 * reaching 1 in about 0.2 s, then holds while the interval drops from 1 at 1.5 per second, about
 * 0.67 s. It then fades out and hides the object.
 */
using UnityEngine;

public class TurnCutInProduction : MonoBehaviour
{
    private const float INTERVAL_TIME = 1.0f;
    private const float ALPHA_SPEED = 5.0f;

    public GameObject mTurnCutInObj;
    public tk2dSpriteController[] mTurnCutInParts;
    private bool mTurnCutInFlg;
    private float mIntervalTurnCutIn;
    private float mTurnCutInAlpha;
    private float delayTime;

	void Update ()
    {
        if (mTurnCutInFlg)
        {
            if(delayTime > 0.0f)
            {
                delayTime -= Time.deltaTime;
                return;
            }

            if (mIntervalTurnCutIn >= INTERVAL_TIME) mTurnCutInAlpha += Time.deltaTime * ALPHA_SPEED;
            if (mTurnCutInAlpha >= 1.0f) mIntervalTurnCutIn -= Time.deltaTime * 1.5f;
            if (mIntervalTurnCutIn <= 0.0f) mTurnCutInAlpha -= Time.deltaTime * ALPHA_SPEED;
            if (mTurnCutInAlpha <= 0.0f)
            {
                mTurnCutInFlg = false;
                mTurnCutInObj.SetActive(false);
            }

            for (int i = 0; i < mTurnCutInParts.Length; i++)
            {
                mTurnCutInParts[i].ColorA = mTurnCutInAlpha;
                // Part 3 is capped at 0.8 alpha, so at least four parts are needed.
                if (mTurnCutInParts[3].ColorA >= 0.8f) mTurnCutInParts[3].ColorA = 0.8f;
            }
        }
	}

    public void ShowTurnCutIn(int _playerNo,float _delay)
    {
        mTurnCutInFlg = true;
        mTurnCutInObj.transform.FindChild("EraserIcon").GetComponent<tk2dSprite>().SetSprite("icon_eraser_" + _playerNo);
        mTurnCutInObj.transform.FindChild("PlayerNo").GetComponent<tk2dSprite>().SetSprite("text_player_" + _playerNo);
        mTurnCutInObj.SetActive(true);
        delayTime = _delay;
        mIntervalTurnCutIn = INTERVAL_TIME;
        mTurnCutInAlpha = 0.0f;
    }
}
