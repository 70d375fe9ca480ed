// Stand-in for the ad, share, review and offer-wall services that the game reaches through AdManager.
// Nothing is shown: each call is printed. A rewarded video plays at once and then calls back.
using System;

public class AdManager
{
	public enum BANNER_POS { TOP, BOTTOM }

	public enum RECTANGLE_TYPE { RESULT }

	/// <summary>The house ads' store pages, by the ad network's numbering.</summary>
	public static readonly string[] IM_NATIVE_HOUSE_AD_URL = new string[12];

	static AdManager()
	{
		for (int i = 0; i < IM_NATIVE_HOUSE_AD_URL.Length; i++) IM_NATIVE_HOUSE_AD_URL[i] = "market://details?id=house.ad." + i;
	}

	public static readonly AdManager Instance = new AdManager();

	static void Print(string call) { Console.WriteLine("[ad] " + call); }

	public void ShowBanner(BANNER_POS pos, bool show) { Print("ShowBanner " + pos + " " + show); }
	public void ShowAdMobRectangle(RECTANGLE_TYPE type) { Print("ShowAdMobRectangle " + type); }
	public void HideAdMobRectangle(RECTANGLE_TYPE type) { Print("HideAdMobRectangle " + type); }
	public void ShowIMobileIcon(int no, bool show) { Print("ShowIMobileIcon " + no + " " + show); }
	public void ShowiMobileTextPopUp(int no) { Print("ShowiMobileTextPopUp " + no); }
	public void iMobileSetPercentage(int percent) { Print("iMobileSetPercentage " + percent); }
	public void ShowInterstitial(int no) { Print("ShowInterstitial " + no); }
	public void FelloActive(bool active) { Print("FelloActive " + active); }
	public void ShowTapjoyOfferWall() { Print("ShowTapjoyOfferWall"); }
	public void ShowReviewDialog() { Print("ShowReviewDialog"); }
	public void ShowShare(string title, string text) { Print("ShowShare " + title + ": " + text); }
	public void ShowShareTwitter(string text) { Print("ShowShareTwitter " + text); }
	public void ShowShareLine(string text) { Print("ShowShareLine " + text); }

	public bool IsCanPlayVideAd() { return true; }

	public void PlayVideoAd(bool reward, Action callback)
	{
		Print("PlayVideoAd " + reward);
		if (callback != null) callback();
	}
}
