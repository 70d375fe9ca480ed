/*
 * Marks a target as erased when the player's eraser touches it, or, with STOP_FLG set, when the
 * eraser comes to a stop while touching it. Collisions pass the other object itself to the shared
 * checks, while triggers pass the collider's parent. Text or sprite targets fade out with an
 * iTween colour tween and are deactivated after 0.5 s in Update; other targets are deactivated at
 * once. mEraseFlg makes the erase happen only once and is what IsErase reports.
 */
using UnityEngine;

public class Challenge_DeleteObj : MonoBehaviour {

    TextMesh mTextMesh;
    tk2dSprite mSprite;
    Color mColor;
    Color mAnimationColor;
    [SerializeField]
    bool STOP_FLG;
    bool mEraseFlg;
    float mEraseTime;

    [Header("消しゴム拡大フラグ")]
    [SerializeField]
    bool IS_EXPAND_ERASER;
    [Header("消しゴム拡大値")]
    [SerializeField]
    float EXPAND_VALUE = 1.1f;

    [SerializeField]
    [Header("消滅エフェクト")]
    ParticleSystem deleteEffect;

	// Use this for initialization
	void Start () {
        mTextMesh = transform.GetComponent<TextMesh>();
        if(mTextMesh != null)
        {
            mTextMesh.renderer.material.renderQueue = 1000;
            mColor = mTextMesh.color;
        }

        mSprite = transform.GetComponent<tk2dSprite>();
        if (mSprite != null)
        {
            mAnimationColor = mSprite.color;
        }

        // The tween target keeps the text colour but with alpha 0; when there is no TextMesh,
        // mColor stays at its default.
        mColor.a = 0;
        mEraseTime = 0;
    }

    void Update()
    {
        if (mEraseFlg)
        {
            mEraseTime += Time.deltaTime;
            if (mSprite != null)
            {
                // Sprite alpha falls linearly over 0.5 s: at 0.25 s it is 1 - 0.25/0.5 = 0.5.
                mAnimationColor.a = 1 - (mEraseTime / 0.5f);
                mSprite.color = mAnimationColor;
            }
            // This also runs for text targets, since mEraseFlg is set for them; objects already
            // deactivated at contact no longer receive Update.
            if (mEraseTime > 0.5f)
            {
                gameObject.SetActive(false);
                if(deleteEffect != null)
                {
                    deleteEffect.transform.position = transform.position;
                    deleteEffect.Play();
                }
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {
        CheckEnter(other.gameObject);
    }

    void OnCollisionStay(Collision other)
    {
        CheckStay(other.gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        CheckEnter(other.transform.parent.gameObject);
    }

    void OnTriggerStay(Collider other)
    {
        CheckStay(other.transform.parent.gameObject);
    }

    public bool IsErase()
    {
        return mEraseFlg;
    }

    void CheckEnter(GameObject _other)
    {
        // Returning once erased stops later contacts from tweening again or expanding the eraser
        // again.
        if (mEraseFlg)
            return;

        if (!STOP_FLG && _other.tag == Challenge_Data.TAG_PLAYER)
        {
            if (mTextMesh != null || mSprite != null)
            {
                iTween.ColorTo(gameObject, iTween.Hash(
                    iTween.PARAM_LIST.COLOR, mColor,
                    iTween.PARAM_LIST.TIME, 0.25f,
                    iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeInQuart));
            }
            else
            {
                gameObject.SetActive(false);
                if (deleteEffect != null)
                {
                    deleteEffect.transform.position = transform.position;
                    deleteEffect.Play();
                }
            }
            ExpandEraser();
            mEraseFlg = true;
            mEraseTime = 0;
        }
    }

    void CheckStay(GameObject _other)
    {
        if (mEraseFlg)
            return;

        if (STOP_FLG && _other.tag == Challenge_Data.TAG_PLAYER)
        {
            // The stop check reads the Challenge_Player on the touching object, so a player-tagged
            // object must carry one.
            if (_other.transform.GetComponent<Challenge_Player>().IsStop())
            {
                if (mTextMesh != null || mSprite != null)
                {
                    iTween.ColorTo(gameObject, iTween.Hash(
                        iTween.PARAM_LIST.COLOR, mColor,
                        iTween.PARAM_LIST.TIME, 0.25f,
                        iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeInQuart));
                }
                else
                {
                    gameObject.SetActive(false);
                    if (deleteEffect != null)
                    {
                        deleteEffect.transform.position = transform.position;
                        deleteEffect.Play();
                    }
                }
                ExpandEraser();
                mEraseFlg = true;
                mEraseTime = 0;
            }
        }
    }

    void ExpandEraser()
    {
        if (IS_EXPAND_ERASER)
        {
            // Each erase multiplies the scale again, e.g. 1.1 applied twice gives 1.21.
            SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().transform.localScale *= EXPAND_VALUE;
        }
    }
}
