/*
 * Initialises the ad SDK once per run, after turning off three networks, with a static flag so
 * that reloaded scenes skip it. timer counts down in unscaled time and gates the ads shown by
 * InterstitialShow.
 */
using UnityEngine;

public class InterstitialLoad : MonoBehaviour
{
	private static bool second;
	public static float timer;
	private string appKey = "YOUR_APPODEAL_APP_KEY";

	private void Start()
	{
		if (!second)
		{
			AppodealAds.Unity.Api.Appodeal.disableNetwork ("startapp");
			AppodealAds.Unity.Api.Appodeal.disableNetwork ("inmobi");
			AppodealAds.Unity.Api.Appodeal.disableNetwork ("yandex");
			AppodealAds.Unity.Api.Appodeal.initialize(appKey, 131);

			second = true;
		}
	}

	private void Update()
	{
		timer -= Time.unscaledDeltaTime;
	}
}
