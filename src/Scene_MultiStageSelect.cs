using UnityEngine;

/// <summary>
/// マルチ用ステージ選択
/// A stage button (MultiStageSelect_Button) sends its stage number here; the stage is selected and
/// the challenge scene loads, as in the party mode's stage select.
/// </summary>
public class Scene_MultiStageSelect : MonoBehaviour
{
	#region Method

	/// <summary>
	/// ステージボタンを押した時のコールバック
	/// </summary>
	public void ClickButton(int _stageNo)
	{
		// フェード中は受け付けない
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}

		//SE再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

		//選択中のステージを設定して次のシーンへ
		Challenge_Data.SetSelectChallengeNo(_stageNo);
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE, LoadingManager.FADE_TYPE.OUT, false);
	}

	#endregion
}
