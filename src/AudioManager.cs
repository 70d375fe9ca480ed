using UnityEngine;

/// <summary>
/// サウンド管理
/// No sound is played here: what would play is printed. The BGM and SE flags are kept in
/// PlayerPrefs, and nothing plays while its flag is off.
/// </summary>
public class AudioManager : SingletonCustom<AudioManager>
{
	#region Enum

	/// <summary>
	/// SEの種類
	/// </summary>
	public enum SE_INDEX
	{
		BUTTON_OK01,
		BUTTON_OK02,
		APPEAR_RESULT,
		BASEBALL_HIT,
		BASEBALL_HOMERUN,
		BASEBALL_OUT,
		CHALLENGE_CLEAR,
		CHALLENGE_FAILED,
		CHEER,
		CRACKER,
		CUP_IN,
		ERASER_DEATH,
		ERASER_HIT,
		ERASER_JUMP2,
		GAME_CLEAR,
		GAME_OVER,
		GOLD_FALLING,
		OBJ_HIT05,
		ONLINE_WIN,
		SCHOOL_CHIME,
		SWITCH_PUSH,
		SWITCH_PUSH_EFFECT,
		WHISTLE,
	}

	/// <summary>
	/// BGMの種類（MAX_NUMは全てのBGM）
	/// </summary>
	public enum BGM_INDEX
	{
		TITLE,
		MAIN_00,
		MAX_NUM,
	}

	#endregion


	#region pref_key
	private const string PREF_BGM_FLG = "PREF_BGM_FLG";
	private const string PREF_SE_FLG = "PREF_SE_FLG";
	#endregion


	#region Field

	/// <summary>
	/// 再生中のBGM（MAX_NUMは停止中）
	/// </summary>
	private BGM_INDEX mPlayBgm = BGM_INDEX.MAX_NUM;

	#endregion


	#region Method

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// BGM再生
	/// </summary>
	public void BgmPlay(BGM_INDEX _index, bool _loop = true, float _delay = 0.0f, float _volume = 1.0f, float _pitch = 1.0f)
	{
		if (!GetBgmFlg())
		{
			return;
		}
		mPlayBgm = _index;
		Debug.Log("[bgm] play " + _index);
	}

	/// <summary>
	/// BGM停止（MAX_NUMは全て）
	/// </summary>
	public void BgmStop(BGM_INDEX _index)
	{
		if (mPlayBgm == BGM_INDEX.MAX_NUM || (_index != BGM_INDEX.MAX_NUM && _index != mPlayBgm))
		{
			return;
		}
		Debug.Log("[bgm] stop " + mPlayBgm);
		mPlayBgm = BGM_INDEX.MAX_NUM;
	}

	/// <summary>
	/// BGM全停止
	/// </summary>
	public void BgmStop()
	{
		BgmStop(BGM_INDEX.MAX_NUM);
	}

	/// <summary>
	/// SE再生
	/// </summary>
	public void SePlay(SE_INDEX _index, bool _loop = false, float _delay = 0.0f, float _volume = 1.0f, float _pitch = 1.0f)
	{
		if (!GetSeFlg())
		{
			return;
		}
		Debug.Log("[se] " + _index);
	}

	/// <summary>
	/// SE停止
	/// </summary>
	public void SeStop(SE_INDEX _index)
	{
		if (!GetSeFlg())
		{
			return;
		}
		Debug.Log("[se] stop " + _index);
	}

	/// <summary>
	/// BGMフラグ
	/// </summary>
	private bool GetBgmFlg()
	{
		return PlayerPrefs.GetInt(PREF_BGM_FLG, 1) == 1;
	}

	/// <summary>
	/// SEフラグ
	/// </summary>
	public bool GetSeFlg()
	{
		return PlayerPrefs.GetInt(PREF_SE_FLG, 1) == 1;
	}

	/// <summary>
	/// BGMフラグの反転（保存）
	/// </summary>
	public void ReverseBgmFlg()
	{
		PlayerPrefs.SetInt(PREF_BGM_FLG, GetBgmFlg() ? 0 : 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// SEフラグの反転（保存）
	/// </summary>
	public void ReverseSeFlg()
	{
		PlayerPrefs.SetInt(PREF_SE_FLG, GetSeFlg() ? 0 : 1);
		PlayerPrefs.Save();
	}

	#endregion
}
