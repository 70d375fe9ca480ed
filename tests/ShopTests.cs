/*
 * Taps each shop button and checks the sound, the policy panel and whether the shop stays shown.
 * Then two stage buttons under one multi stage select are clicked, and the test checks that the
 * number in the first button's name is kept and that the challenge scene loads.
 */
using UnityEngine;
using Xunit;

/// <summary>The shop dialog and the stage buttons of the multi stage select.</summary>
public class ShopTests : GameTestBase
{
	[Theory]
	[InlineData("ClickBuyButton1000")]
	[InlineData("ClickBuyButton15000")]
	[InlineData("ClickRewardButton")]
	[InlineData("ClickUserPolicyButton")]
	[InlineData("ClickCloseButton")]
	public void CloseHidesTheShopUserPolicyShowsThePolicyAndTheOtherButtonsOnlyPlayTheirSound(string button)
	{
		ShopManager shop = EngineHost.CreateBlank(typeof(ShopManager), "Shop").GetComponent<ShopManager>();
		// The policy panel starts hidden, so the later check shows whether the tap turned it on.
		shop.mUserPolicyAnchor.SetActive(false);
		EngineHost.Step(FRAME);
		// Clears the set-up's output so that only the tap's sound is compared.
		TakeOutput();
		Tap("ShopManager." + button);
		Assert.Equal("[se] BUTTON_OK01", TakeOutput().Trim());
		Assert.Equal(button == "ClickUserPolicyButton", shop.mUserPolicyAnchor.activeSelf);
		Assert.Equal(button != "ClickCloseButton", shop.gameObject.activeSelf);
		Assert.Equal(0, GameSaveData.GetEraserPoint());
	}

	[Fact]
	public void AStageButtonSendsTheNumberInItsNameAndTheStageLoads()
	{
		Boot();
		Scene_MultiStageSelect select = EngineHost.CreateBlank(typeof(Scene_MultiStageSelect), "Scene_MultiStageSelect").GetComponent<Scene_MultiStageSelect>();
		MultiStageSelect_Button button = new GameObject("Button12").AddComponent<MultiStageSelect_Button>();
		MultiStageSelect_Button other = new GameObject("Button3").AddComponent<MultiStageSelect_Button>();
		button.SetSendTarget(select);
		other.SetSendTarget(select);
		Tap("MultiStageSelect_Button.ClickButton");
		// A second button clicked afterwards must not replace the 12 that was already sent.
		other.ClickButton();
		Assert.Equal(12, Challenge_Data.GetSelectChallengeNo());
		EngineHost.Run(0.6f);
		Assert.Contains("[scene] Challenge", TakeOutput());
	}
}
