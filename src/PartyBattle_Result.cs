/*
 * Plays the party battle result screen for 2 to 4 players, with player count minus 2 selecting the
 * anchor and per-count lists. Awake fades in a half-transparent black overlay and calls
 * ShowResult. ShowResult labels players by rank and runs the two-player or four-style animation,
 * which sets closeTime. Update counts closeTime down to end the show, and after FADE_TIME a touch
 * skips it. Coroutines fire cracker, confetti and per-player effects on delays.
 */
using UnityEngine;
using System.Collections;

public class PartyBattle_Result : MonoBehaviour {
    [System.Serializable]
    public struct EffectList
    {
        public ParticleSystem[] effect;
    }
    [System.Serializable]
    public struct SpriteList
    {
        public tk2dSpriteController[] sprite;
    }
    [SerializeField, Header("人数毎の結果アンカー")]
    GameObject[] resultAnchor;
    [SerializeField, Header("プレイヤー番号アンカー")]
    GameObject[] playerNoAnchors;
    [SerializeField, Header("プレイヤー番号")]
    SpriteList[] playerNo;
    [SerializeField, Header("順位")]
    SpriteList[] rankTex;
    [SerializeField, Header("プレイヤー表示エフェクト")]
    EffectList[] playerShowEffect;
    /// <summary>
    /// This flag is true from ShowResult until closeTime runs out or the show is skipped. The
    /// cracker coroutine checks it before playing.
    /// </summary>
    bool isInProduction = false;
    [SerializeField, Header("クラッカーエフェクト")] 
    ParticleSystem crackerEffect;
    [SerializeField, Header("紙吹雪エフェクト")] 
    ParticleSystem[] confettiEffect;
    [SerializeField, Header("出現エフェクト")]
    ParticleSystem appearEffect;
    /// <summary>
    /// The animation functions set closeTime before ShowResult reads it for the fireworks; Update
    /// then counts it down.
    /// </summary>
    float closeTime = 0.0f;
    float productionTime = 0.0f;
    [SerializeField, Header("フェード")]
    tk2dSpriteController fadeSprite;
    [SerializeField, Header("打ち上げ花火")]
    FireWorksManager fireWorksManager;

    [SerializeField, Header("順位出現時間")]
    float RANK_APPEAR_TIME = 0.5f;
    [SerializeField, Header("順位出現間隔")]
    float RANK_APPEAR_INTERVAL = 0.2f;
    [SerializeField, Header("プレイヤー出現時間")]
    float PLAYER_APPEAR_TIME = 0.5f;
    [SerializeField, Header("プレイヤー出現間隔")]
    float PLAYER_APPEAR_INTERVAL = 0.2f;
    [SerializeField, Header("余韻時間")]
    float REVER_TIME = 3.0f;
    float FADE_TIME = 0.25f;
    void Awake()
    {
        // フェードスプライトフェード開始
        iTween.ColorTo(fadeSprite.gameObject, iTween.Hash(iTween.PARAM_LIST.COLOR, new Color(0, 0, 0, 0.5f),
            iTween.PARAM_LIST.TIME, FADE_TIME,
            iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuint));
        // リザルト開始
        ShowResult();
        // productionTime is reset after ShowResult, so a skip is accepted only once FADE_TIME has
        // passed since then.
        productionTime = 0;
    }
    void Update()
    {
        if (isInProduction)
        {
            closeTime -= Time.deltaTime;
            productionTime += Time.deltaTime;
            // Turning off confetti looping lets the particles finish their current cycle instead
            // of cutting off.
            if (closeTime <= 0)
            {
                // 終了判定
                isInProduction = false;
                for (int i = 0; i < confettiEffect.Length; i++)
                {
                    confettiEffect[i].loop = false;
                }
            }
            else if (productionTime >= FADE_TIME)
            {
                // スキップ判定
                if (SingletonCustom<TouchManager>.Instance.CheckTouchDown(0))
                {
                    SkipProduction();
                }
            }
        }
    }
    // リザルト表示
    public void ShowResult()
    {
        // プレイヤー番号の設定
        for (int i = 0; i < playerNo[GetResultAnchorNo()].sprite.Length; i++)
        {
            // Sprite i is named rp_player_ plus the i-th value from GetPlayerRank; a value of 3
            // gives rp_player_3. The rank array must be at least as long as the sprite list.
            playerNo[GetResultAnchorNo()].sprite[i].TextureName = "rp_player_" + SingletonCustom<Challenge_StageManager>.Instance.GetPlayerRank()[i];
        }

        // Anchor 0 is two players, 1 three and 2 four; three players play the same ranking
        // animation as four.
        switch (GetResultAnchorNo())
        {
            case 0:
                ShowResultTwo();
                break;
            case 1:
            case 2:
                ShowResultFour();
                break;
        }

        // 打ち上げ花火間隔
        fireWorksManager.SetShootUpTime(closeTime * 0.8f);
        isInProduction = true;
    }
    // 二人プレイ演出
    void ShowResultTwo()
    {
        // The anchor starts at zero scale and pops up to 1 with easeOutBack once the fade has
        // finished.
        resultAnchor[GetResultAnchorNo()].transform.SetLocalScale(0, 0, 1);
        iTween.ScaleTo(resultAnchor[GetResultAnchorNo()], iTween.Hash(iTween.PARAM_LIST.X, 1f,
                iTween.PARAM_LIST.Y, 1f,
                iTween.PARAM_LIST.TIME, PLAYER_APPEAR_TIME,
                iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack,
                iTween.PARAM_LIST.DELAY, FADE_TIME));
        resultAnchor[GetResultAnchorNo()].SetActive(true);

        // 全エフェクト停止タイムを作成
        closeTime = FADE_TIME + PLAYER_APPEAR_TIME + REVER_TIME;
        // The crackers fire as the pop-in ends, at 0.25 + 0.5 = 0.75 s with the defaults.
        StartCoroutine(_PlayCrackerEffect(FADE_TIME + PLAYER_APPEAR_TIME));
        appearEffect.Play();

        // 音再生
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.APPEAR_RESULT);
    }
    // 四人プレイ演出
    void ShowResultFour()
    {
        // 順位演出
        for (int i = 0; i < rankTex[GetResultAnchorNo()].sprite.Length; i++)
        {
            // MoveFrom slides each rank sprite in from 500 units to its left over 1 s, staggered
            // by 0.2 s: rank 0 starts at 0.25 s and rank 1 at 0.45 s.
            iTween.MoveFrom(rankTex[GetResultAnchorNo()].sprite[i].gameObject,
                iTween.Hash(iTween.PARAM_LIST.IS_LOCAL, true,
                    iTween.PARAM_LIST.X, rankTex[GetResultAnchorNo()].sprite[i].transform.localPosition.x - 500.0f,
                    iTween.PARAM_LIST.TIME, 1.0f,
                    iTween.PARAM_LIST.DELAY, FADE_TIME + 0.2f * i));
        }
        for (int i = 0; i < playerNoAnchors.Length; i++)
        {
            // Any running tween is stopped before the scale is forced to 3, so the shrink starts
            // from that size.
            iTween.Stop(playerNoAnchors[i]);
            playerNoAnchors[i].transform.SetLocalScale(3, 3, 1);
            // Reveals run in reverse index order. With 4 players and the defaults, index 3 starts
            // at 0.25 + 0 + 1 = 1.25 s and index 0 at 0.25 + 2.25 + 1 = 3.5 s.
            iTween.ScaleTo(playerNoAnchors[i], iTween.Hash(iTween.PARAM_LIST.IS_LOCAL, true,
                    iTween.PARAM_LIST.X, 1,
                    iTween.PARAM_LIST.Y, 1,
                    iTween.PARAM_LIST.TIME, PLAYER_APPEAR_TIME * 0.25f,
                    iTween.PARAM_LIST.DELAY, FADE_TIME + (SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 1 - i) * (0.75f) + (1.0f),
                    iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuint));
        }
        // プレイヤー演出
        for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); i++)
        {
            playerNo[GetResultAnchorNo()].sprite[i].ColorA = 0;
            iTween.ColorTo(playerNo[GetResultAnchorNo()].sprite[i].gameObject, iTween.Hash(iTween.PARAM_LIST.COLOR, new Color(
                playerNo[GetResultAnchorNo()].sprite[i].ColorR,
                playerNo[GetResultAnchorNo()].sprite[i].ColorG,
                playerNo[GetResultAnchorNo()].sprite[i].ColorB, 1),
                iTween.PARAM_LIST.TIME, PLAYER_APPEAR_TIME,
                iTween.PARAM_LIST.DELAY, FADE_TIME + (SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 1  -i) * (0.75f) + (1.0f),
                iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuint));
            // This delay uses the same formula with the rank array's length in place of the player
            // count. It matches the sprite's fade-in when the two lengths are equal.
            StartCoroutine(_PlayerShowEffect(i, FADE_TIME + (SingletonCustom<Challenge_StageManager>.Instance.GetPlayerRank().Length - 1- i) * (0.75f) + (1.0f)));
        }
        // 全エフェクト停止タイムを作成
        closeTime = FADE_TIME + PLAYER_APPEAR_TIME * 4.0f * 1.5f + REVER_TIME;
        // The crackers fire with the index 0 reveal, which comes last: 3.5 s for 4 players, 2.75 s
        // for 3.
        StartCoroutine(_PlayCrackerEffect(FADE_TIME + (SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 1)* (0.75f) +(1.0f)));
        

        resultAnchor[GetResultAnchorNo()].SetActive(true);
    }
    // 演出中かどうか
    public bool IsInProduction()
    {
        return isInProduction;
    }
    // 結果演出のプライ
    IEnumerator _PlayerShowEffect(int _no, float _delay)
    {
        yield return new WaitForSeconds(_delay);
        // Null effect entries are skipped, and the sound plays only for an effect that exists.
        if(playerShowEffect[GetResultAnchorNo()].effect[_no] != null)
        {
            playerShowEffect[GetResultAnchorNo()].effect[_no].Play();
            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.APPEAR_RESULT, false, 0.2f);
        }
    }
    // クラッカーエフェクトプレイ
    IEnumerator _PlayCrackerEffect(float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        // If the show was skipped or ended during the wait, neither the crackers nor the confetti
        // start.
        if (isInProduction)
        {
            // クラッカーエフェクト
            if (!crackerEffect.isPlaying)
            {
                crackerEffect.Play();
                // クラッカーの再生SE再生
                for (int i = 0; i < 2; i++)
                {
                    StartCoroutine(_PlayCrackerSE(i * 0.25f));
                }
            }
            // 紙吹雪エフェクト
            if (!confettiEffect[0].isPlaying)       confettiEffect[0].Play();
        }
    }
    // 演出スキップ
    void SkipProduction()
    {
        for (int i = 0; i < confettiEffect.Length; i++)
        {
            confettiEffect[i].loop = false;
        }
        // A skip still starts the first confetti once, now without looping. Clearing
        // isInProduction stops the closeTime countdown in Update.
        if (!confettiEffect[0].isPlaying)       confettiEffect[0].Play();

        isInProduction = false;
        fireWorksManager.enabled = false;
    }
    // クラッカーSEを再生
    IEnumerator _PlayCrackerSE(float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.CRACKER);
    }
    // リザルト人数取得
    int GetResultAnchorNo()
    {
        // Player counts 2, 3 and 4 map to indices 0, 1 and 2 in the per-count arrays.
        return SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 2;
    }
}
