/*
 * When show is set and the shared countdown has reached zero, shows an ad, restarts the countdown
 * at 35 seconds and clears show.
 */
using UnityEngine;

public class InterstitialShow : MonoBehaviour
{
	public bool show;

	private void Start()
	{
	
	}

	private void Update()
	{
		if (show && InterstitialLoad.timer <= 0)
		{
			AppodealAds.Unity.Api.Appodeal.show(3);
			InterstitialLoad.timer = 35;
			show = false;
		}
	}
}
