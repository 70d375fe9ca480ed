using UnityEngine;

/// <summary>
/// オンラインシーン
/// The root of the ONLINE scene. Its dialogs send the player back to the title through it.
/// </summary>
public class Scene_Online : MonoBehaviour
{
	#region Method

	/// <summary>
	/// タイトルへ戻る
	/// </summary>
	public void ToTitle()
	{
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT, false);
	}

	#endregion
}
