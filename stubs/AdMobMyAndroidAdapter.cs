// Stand-in for the Android ad plug-in's bridge: shows no ad, logs one line for each call.
using UnityEngine;

public class AdMobMyAndroidAdapter
{
	static readonly AdMobMyAndroidAdapter instance = new AdMobMyAndroidAdapter();

	public static AdMobMyAndroidAdapter Instance() => instance;

	public void InitAd() => Debug.Log("AdMob: InitAd");

	public void DisplayCampaign() => Debug.Log("AdMob: DisplayCampaign");

	public void MoreGames() => Debug.Log("AdMob: MoreGames");

	public void destroyBanner() => Debug.Log("AdMob: destroyBanner");
}
