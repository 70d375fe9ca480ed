using System.Collections;
using UnityEngine;

/// <summary>
/// シーン管理
/// NextScene fades out, loads the scene whose root is Scene_&lt;name&gt; and fades in; GetFadeFlg is
/// true all that while. The pause level is cleared with each load.
/// </summary>
public class SceneManager : SingletonCustom<SceneManager>
{
	#region Enum

	/// <summary>
	/// シーンの種類
	/// </summary>
	public enum SCENE_TYPE
	{
		TITLE,
		CHALLENGE_SELECT,
		CHALLENGE,
		PARTY_MODE_SELECT,
		MINI_GAME,
		GO_ERASER_MODE,
		CUSTOMIZE_SELECT,
		ONLINE,
		GACHA,
	}

	#endregion


	#region Const Define

	/// <summary>
	/// シーン名（SCENE_TYPEの順）
	/// </summary>
	private static readonly string[] SCENE_NAME = new string[]
	{
		"Title",
		"ChallengeSelect",
		"Challenge",
		"PartyModeSelect",
		"MiniGame",
		"GoEraser",
		"PuckSelect",
		"Online",
		"Gacha",
	};

	#endregion


	#region Field

	/// <summary>
	/// 現在のシーンと前のシーン
	/// </summary>
	private SCENE_TYPE mNowScene = SCENE_TYPE.TITLE;
	private SCENE_TYPE mPastScene = SCENE_TYPE.TITLE;

	/// <summary>
	/// フェード中フラグ
	/// </summary>
	private bool mFadeFlg;

	#endregion


	#region Method

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// 次のシーンへ
	/// </summary>
	public void NextScene(SCENE_TYPE _nextScene, LoadingManager.FADE_TYPE _fadeType, bool _isShowLoading = false)
	{
		if (mFadeFlg)
		{
			return;
		}
		mFadeFlg = true;
		StartCoroutine(ChangeScene(_nextScene));
	}

	/// <summary>
	/// フェードアウト、読み込み、フェードイン
	/// </summary>
	private IEnumerator ChangeScene(SCENE_TYPE _nextScene)
	{
		yield return new WaitForSeconds(LoadingManager.FADE_TIME);

		mPastScene = mNowScene;
		mNowScene = _nextScene;
		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.NONE);
		Application.LoadLevel(SCENE_NAME[(int)_nextScene]);

		yield return new WaitForSeconds(LoadingManager.FADE_TIME);
		mFadeFlg = false;
	}

	/// <summary>
	/// フェード中か
	/// </summary>
	public bool GetFadeFlg()
	{
		return mFadeFlg;
	}

	/// <summary>
	/// 現在のシーンか
	/// </summary>
	public bool CheckNowScene(SCENE_TYPE _scene)
	{
		return mNowScene == _scene;
	}

	/// <summary>
	/// 前のシーンか
	/// </summary>
	public bool CheckPastScene(SCENE_TYPE _scene)
	{
		return mPastScene == _scene;
	}

	#endregion
}
