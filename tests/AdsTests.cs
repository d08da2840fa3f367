/*
 * Checks the ad scripts against the Appodeal record: InterstitialLoad sets the SDK up,
 * InterstitialShow with show set shows an interstitial on the first frame and then waits out a
 * cooldown, and a ShowRewardedVideo button shows a video and hides. Show counts are taken relative
 * to the list's length before each step.
 */
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	[Fact]
	public void InterstitialSdkIsSetUpOnceAndAdsWaitForTheCooldown()
	{
		GameObject scene = Make("scene");
		scene.AddComponent<InterstitialLoad>();
		InterstitialShow ad = scene.AddComponent<InterstitialShow>();
		ad.show = true;
		scene.SetActive(true);
		int shown = Appodeal.shown.Count;
		Run(1);
		Assert.Equal(new[] { "startapp", "inmobi", "yandex" }, Appodeal.disabledNetworks);
		Assert.Equal("YOUR_APPODEAL_APP_KEY", Appodeal.appKey);
		Assert.Equal(131, Appodeal.initializedTypes);
		Assert.Equal(3, Appodeal.shown.Last());
		Assert.Equal(shown + 1, Appodeal.shown.Count);

		ad.show = true;
		// No second show in the 1740 frames after the first, then one within the next 20, so the
		// cooldown ends inside that window.
		Run(1740);
		Assert.Equal(shown + 1, Appodeal.shown.Count);
		Run(20);
		Assert.Equal(shown + 2, Appodeal.shown.Count);

		Engine.Reset();
		Make("scene again").AddComponent<InterstitialLoad>().gameObject.SetActive(true);
		Run(1);
		Assert.Equal(3, Appodeal.disabledNetworks.Count);
	}

	[Fact]
	public void RewardedVideoButtonShowsAVideoAndHides()
	{
		GameObject scene = Make("scene");
		scene.AddComponent<InterstitialLoad>();
		GameObject button = Make("button", scene);
		button.AddComponent<UIButton>();
		button.AddComponent<ShowRewardedVideo>();
		scene.SetActive(true);
		Run(1);
		int shown = Appodeal.shown.Count;
		// OnClick is sent as a message, as a UIButton click would send it, and must show a
		// rewarded video at once and deactivate the button.
		button.SendMessage("OnClick");
		Assert.Equal(shown + 1, Appodeal.shown.Count);
		Assert.Equal(Appodeal.REWARDED_VIDEO, Appodeal.shown.Last());
		Assert.False(button.activeSelf);
	}
}
