/*
 * Handles the shop panel's buttons. Every handler plays the same OK sound. The close button hides
 * the panel and the user policy button shows its anchor object, while the reward and purchase
 * handlers only play the sound.
 */
using UnityEngine;


public class ShopManager : MonoBehaviour
{
	public GameObject mUserPolicyAnchor;

	void Start()
	{

	}

	void Update()
	{

	}

	//閉じるボタン
	public void ClickCloseButton()
	{
		//SEをならす
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

		// Deactivating this object also hides everything under it.
		this.gameObject.SetActive(false);
	}

	//リワードボタン
	public void ClickRewardButton()
	{
		//SEをならす
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

	}

	//利用規約ボタン
	public void ClickUserPolicyButton()
	{
		//SEをならす
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

		// The policy anchor is shown while the shop panel stays active.
		mUserPolicyAnchor.SetActive(true);
	}

	//購入ボタン
	public void ClickBuyButton1000()
	{
		//SEをならす
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	//購入ボタン
	public void ClickBuyButton4000()
	{
		//SEをならす
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	//購入ボタン
	public void ClickBuyButton7000()
	{
		//SEをならす
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	//購入ボタン
	public void ClickBuyButton11000()
	{
		//SEをならす
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	//購入ボタン
	public void ClickBuyButton15000()
	{
		//SEをならす
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}



}
