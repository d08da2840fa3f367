/*
 * On click, asks the ad SDK for a rewarded video and deactivates this object until something
 * reactivates it.
 */
using UnityEngine;

public class ShowRewardedVideo : MonoBehaviour
{
	private void Start()
	{
	
	}

	private void Update()
	{
	
	}

	private void OnClick()
	{
		AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO);
		gameObject.SetActive(false);
	}
}
