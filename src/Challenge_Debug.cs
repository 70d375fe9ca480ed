/*
 * A debug panel that exists only when Challenge_Data.DEBUG is on. Toggling its anchor pauses and
 * resumes game time. Its buttons rewrite clear flags for the current challenge type and then
 * reload the matching select scene so the new flags show. Other buttons add points, open an ad
 * wall, or take a screenshot with chosen objects hidden for the capture.
 */
using UnityEngine;
using System.Collections;
using System;

public class Challenge_Debug : MonoBehaviour {

    public GameObject mDebugAnchor;
    Texture2D mScreenShotTex;
    public GameObject[] mScreenShotDisableObject;

    [SerializeField]
    TextMesh mTimeText;
    [SerializeField]
    TextMesh mTestText;

    DateTime mDateTime;
    TimeSpan mAddTime;
	// Use this for initialization
    void Awake()
    {
        // With DEBUG off the object deactivates itself, so none of its buttons can be reached.
        gameObject.SetActive(Challenge_Data.DEBUG);
        mScreenShotTex = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
    }
	// Update is called once per frame
	void Update () {
        
    }

    public void ClickDebugButton()
    {
        // Pause follows panel visibility: showing the anchor sets timeScale to 0, and hiding it
        // restores 1.
        mDebugAnchor.SetActive(!mDebugAnchor.activeSelf);
        if (mDebugAnchor.activeSelf)
        {
            Time.timeScale = 0.0f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }
    }
    public void ClickAllClear()
    {
        Debug.Log("ClickAllClear");
        
        // Clear flags use one flat index per challenge across all sets; for example, 3 sets of 5
        // give indices 0 to 14.
        for (int i = 0; i < Challenge_Data.CHALLENGE_SET_NUM * Challenge_Data.CHALLENGE_ONESET_NUM; i++)
        {
            
            Challenge_Data.SetChallengeClearData(Challenge_Data.GetChallengeTye(), i, true);
        }
        // Single mode reloads the challenge select scene and every other type reloads party mode
        // select, so the select screen is rebuilt with the changed flags.
        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE))
        {
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
        else
        {
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PARTY_MODE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
    }

    public void ClickAllReset()
    {
        Debug.Log("ClickAllReset");
        for (int i = 0; i < Challenge_Data.CHALLENGE_SET_NUM * Challenge_Data.CHALLENGE_ONESET_NUM; i++)
        {
            Challenge_Data.SetChallengeClearData(Challenge_Data.GetChallengeTye(), i, false);
        }
        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE))
        {
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
        else
        {
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PARTY_MODE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
       
    }

    public void ClickOneClear()
    {
        Debug.Log("ClickAllClear");

        // Only the first uncleared index in order is marked. If all are already cleared, nothing
        // changes, but the scene still reloads.
        for (int i = 0; i < Challenge_Data.CHALLENGE_SET_NUM * Challenge_Data.CHALLENGE_ONESET_NUM; i++)
        {
            if (!Challenge_Data.GetChallengeClearData(Challenge_Data.GetChallengeTye(), i))
            {
                Challenge_Data.SetChallengeClearData(Challenge_Data.GetChallengeTye(), i, true);
                break;
            }
        }
        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE))
        {
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
        else
        {
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PARTY_MODE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
    }

    public void ClickOneAreaClear()
    {
        Debug.Log("ClickAllReset");
        // Finds the first set that IsAllClear reports as incomplete and marks all of its
        // challenges. The flat index is set × CHALLENGE_ONESET_NUM + j, so set 2 with 5 per set
        // covers 10 to 14.
        for (int i = 0; i < Challenge_Data.CHALLENGE_SET_NUM; i++)
        {
            if (!Challenge_Data.IsAllClear(i))
            {
                for (int j = 0; j < Challenge_Data.CHALLENGE_ONESET_NUM; j++)
                {
                    Challenge_Data.SetChallengeClearData(Challenge_Data.GetChallengeTye(), i * Challenge_Data.CHALLENGE_ONESET_NUM + j, true);
                }
                break;
            }
        }
        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE))
        {
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
        else
        {
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PARTY_MODE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
    }

    public void Click5000PGet()
    {
        GameSaveData.AddEraserPoint(5000);
    }

    // スクリーンショット
    public void ClickScreenShot()
    {
        // Listed objects are hidden before the capture; the ScreenShot coroutine re-enables them
        // afterwards.
        for (int i = 0; i < mScreenShotDisableObject.Length; i++)
        {
            mScreenShotDisableObject[i].SetActive(false);
        }
        StartCoroutine(ScreenShot());
    }
    
    IEnumerator ScreenShot()
    {
        // Waiting for the end of the frame lets a frame render without the hidden objects before
        // the shot is taken.
        yield return new WaitForEndOfFrame();
        string path = SingletonCustom<ScreenShotManager>.Instance.Shot("JPG");
        // A second frame passes before the objects are restored, so they stay out of the captured
        // frame.
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < mScreenShotDisableObject.Length; i++)
        {
            mScreenShotDisableObject[i].SetActive(true);
        }
    }
    // テスト
    public void ClickTest()
    {
        AdManager.Instance.ShowTapjoyOfferWall();
    }
}
