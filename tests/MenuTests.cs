using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void TrackSelectorWrapsSavesTheTrackAndSwitchesItsProps()
	{
		GameObject scene = Make("scene");
		tracks selector = Make("selector", scene).AddComponent<tracks>();
		GameObject[] shown = { Make("props 0", scene), Make("props 1", scene) };
		GameObject[] hidden = { Make("grass 0", scene), Make("grass 1", scene) };
		shown[0].SetActive(false);
		shown[1].SetActive(false);
		selector.track = new tracks.Tracks[2];
		for (int i = 0; i < 2; i++)
			selector.track[i] = new tracks.Tracks { active = new[] { shown[i] }, deactive = new[] { hidden[i] } };
		PlayerPrefs.SetInt("track", 1);
		scene.SetActive(true);
		Assert.True(shown[1].activeSelf);
		Assert.False(hidden[1].activeSelf);
		Assert.False(shown[0].activeSelf);

		selector.NextTrack();
		Assert.Equal(0, PlayerPrefs.GetInt("track"));
		Assert.True(shown[0].activeSelf);
		Assert.False(hidden[0].activeSelf);
		selector.PrevTrack();
		Assert.Equal(1, PlayerPrefs.GetInt("track"));
		selector.PrevTrack();
		Assert.Equal(0, PlayerPrefs.GetInt("track"));
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(0, true)]
	public void TransmissionControlIsHiddenOnlyForTouchControls(int controls, bool shown)
	{
		GameObject scene = Make("scene");
		GameObject transmission = Make("transmission", scene);
		transmission.SetActive(!shown);
		Make("controls", scene).AddComponent<SelectedControls>().transmission = transmission;
		PlayerPrefs.SetInt("controls", controls);
		scene.SetActive(true);
		Run(1);
		Assert.Equal(shown, transmission.activeSelf);
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	public void SnowStaysOnlyOnTheSnowyTrack(int track, bool stays)
	{
		GameObject race = Make("race");
		GameObject snow = Make("snow", race);
		snow.AddComponent<SnowEnable>();
		PlayerPrefs.SetInt("track", track);
		race.SetActive(true);
		Run(1);
		Assert.Equal(stays, (bool)snow);
		Assert.Equal(stays, snow.transform.parent == race.transform);
	}
}
