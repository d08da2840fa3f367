/*
 * Each test builds a menu or race scene, seeds the saved settings in PlayerPrefs, activates it,
 * and checks how the components read, apply and store the chosen track, controls, wheel drive,
 * time of day and traffic volume. Some effects appear as soon as the scene is activated and others
 * only after a frame. The order of SetActive, Run and the asserts is therefore part of what is
 * checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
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
		// Track 1 is saved before activation, so at start its props show, its grass hides and
		// track 0's props stay hidden.
		PlayerPrefs.SetInt("track", 1);
		scene.SetActive(true);
		Assert.True(shown[1].activeSelf);
		Assert.False(hidden[1].activeSelf);
		Assert.False(shown[0].activeSelf);

		// With two tracks, NextTrack from 1 wraps to 0, and the first PrevTrack wraps back to 1.
		selector.NextTrack();
		Assert.Equal(0, PlayerPrefs.GetInt("track"));
		Assert.True(shown[0].activeSelf);
		Assert.False(hidden[0].activeSelf);
		selector.PrevTrack();
		Assert.Equal(1, PlayerPrefs.GetInt("track"));
		selector.PrevTrack();
		Assert.Equal(0, PlayerPrefs.GetInt("track"));
	}

	/// <summary>
	/// Controls setting 1 must hide the transmission control and 0 must show it. Each case starts
	/// in the opposite state, so a change is required.
	/// </summary>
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
		// On track 0 the snow's bool conversion must be false and it must be gone from under the
		// race; on track 1 both hold.
		Assert.Equal(stays, (bool)snow);
		Assert.Equal(stays, snow.transform.parent == race.transform);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void OptionClickSavesTheChoiceAndTheGroupMarksItNextFrame(bool activedeactive)
	{
		GameObject scene = Make("scene");
		SelectedButtonInt group = Make("group", scene).AddComponent<SelectedButtonInt>();
		group.prefsName = "wheeldrive";
		group.activedeactive = activedeactive;
		group.buttons = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			group.buttons[i] = Make("button " + i, group.gameObject);
			group.buttons[i].AddComponent<UIButton>();
			SettingsButton button = group.buttons[i].AddComponent<SettingsButton>();
			button.parent = group;
			button.prefName = "wheeldrive";
			button.value = i;
		}
		scene.SetActive(true);
		// In activedeactive mode a chosen button is an inactive object; otherwise it is a disabled
		// UIButton.
		bool[] Chosen() => group.buttons.Select(b => activedeactive ? !b.activeSelf : !b.GetComponent<UIButton>().isEnabled).ToArray();
		// Nothing is saved, so the first button starts as the chosen one.
		Assert.Equal(new[] { true, false, false }, Chosen());

		group.buttons[2].SendMessage("OnClick");
		// The click saves the value at once, while the group moves its mark only after a frame
		// runs.
		Assert.Equal(2, PlayerPrefs.GetInt("wheeldrive"));
		Run(1);
		Assert.Equal(new[] { false, false, true }, Chosen());
	}

	[Fact]
	public void TimeSliderShowsAndSetsTheTimeOfDay()
	{
		GameObject scene = Make("scene");
		GameTime clock = Make("clock", scene).AddComponent<GameTime>();
		clock.dayCycleInMinutes = 15;
		UISlider slider = Make("slider", scene).AddComponent<UISlider>();
		TrackTimeCustomize time = slider.gameObject.AddComponent<TrackTimeCustomize>();
		time.gameTime = clock.gameObject;
		time.timeLable = Make("label", scene);
		UILabel label = time.timeLable.AddComponent<UILabel>();
		scene.SetActive(true);
		Run(1);
		// With no saved time, the slider starts at its midpoint, shown as 12:00.
		Assert.Equal(0.5f, slider.value);
		Assert.Equal("12:00", label.text);

		slider.value = 0.75f;
		time.TimeChange();
		// A 15 minute cycle lasts 900 s, so 0.75 gives 675 s, and 0.75 of 24 hours reads 18:00.
		Assert.Equal(675f, PlayerPrefs.GetFloat("gametime"));
		Assert.Equal(675f, clock._timeOfDay);
		Assert.Equal("18:00", label.text);
		Run(50);
		// Fifty frames of 0.02 s advance the clock by one second.
		Assert.Equal(676f, clock._timeOfDay, 2);
		// 0.76 of 24 hours is 18 h 14.4 min, which must read 18:14 with the minutes cut.
		foreach ((float value, string shown) in new[] { (0.25f, "06:00"), (0.76f, "18:14") }) {
			slider.value = value;
			time.TimeChange();
			Assert.Equal(shown, label.text);
		}
	}

	[Fact]
	public void TabMovesDownThroughTheFieldsAndWrapsToTheFirst()
	{
		GameObject scene = Make("scene");
		// The fields sit at heights 3, 2 and 1, so tab runs down from name to mail to send and
		// then wraps back to name.
		InputField name = Make("name", scene, 0, 3, 0).AddComponent<InputField>();
		InputField mail = Make("mail", scene, 0, 2, 0).AddComponent<InputField>();
		Selectable send = Make("send", scene, 0, 1, 0).AddComponent<Selectable>();
		EventSystem system = Make("events", scene).AddComponent<EventSystem>();
		system.firstSelectedGameObject = name.gameObject;
		scene.AddComponent<InputNavigator>();
		scene.SetActive(true);
		Run(1);
		foreach (Selectable expected in new Selectable[] { mail, send, name }) {
			Input.PressKey("tab");
			Run(1);
			Assert.Same(expected.gameObject, system.currentSelectedGameObject);
		}
		Assert.True(mail.isFocused);
		Assert.False(name.isFocused);

		system.SetSelectedGameObject(null, new BaseEventData(system));
		Input.PressKey("tab");
		Run(1);
		Assert.Same(name.gameObject, system.currentSelectedGameObject);
	}

	/// <summary>
	/// With nothing saved (-1), each track must get 5 cars; a saved 12 must give 10, the number of
	/// cars each track has.
	/// </summary>
	[Theory]
	[InlineData(-1, 5)]
	[InlineData(12, 10)]
	public void TrafficSliderSetsEveryTracksTrafficAndTheRaceDrivesThatMany(int saved, int count)
	{
		GameObject scene = Make("scene");
		tracks selector = Make("selector", scene).AddComponent<tracks>();
		selector.track = new tracks.Tracks[2];
		CreateTraffic[] traffic = new CreateTraffic[2];
		for (int i = 0; i < 2; i++) {
			GameObject trackGO = Make("track " + i, scene);
			trackGO.SetActive(false);
			traffic[i] = Make("traffic", trackGO).AddComponent<CreateTraffic>();
			traffic[i].trafficCars = Enumerable.Range(0, 10).Select(n => Make("car " + n, traffic[i].gameObject)).ToArray();
			selector.track[i] = new tracks.Tracks { trackGO = trackGO, trafficGO = traffic[i].gameObject };
		}
		UISlider slider = Make("slider", scene).AddComponent<UISlider>();
		TrafficVolumeCustomize volume = slider.gameObject.AddComponent<TrafficVolumeCustomize>();
		volume.trackSelector = selector.gameObject;
		if (saved >= 0)
			PlayerPrefs.SetInt("trafficvolume", saved);
		selector.enabled = false;
		scene.SetActive(true);
		Run(1);
		// The slider sits at count / 7 - 0.429, so 5 cars give about 0.286 and 10 give 1.0.
		Assert.Equal(count / 7f - 0.429f, slider.value, 4);
		Assert.All(traffic, t => Assert.Equal(count, t.trafficNumber));

		slider.value = 0.6f;
		volume.TrafficVolumeChange();
		// Slider 0.6 maps back to (0.6 + 0.429) × 7 ≈ 7.2, which is saved as 7.
		Assert.Equal(7, PlayerPrefs.GetInt("trafficvolume"));
		selector.track[1].trackGO.SetActive(true);
		// Once track 1 is shown, exactly its first 7 of its 10 cars are active.
		Assert.Equal(Enumerable.Range(0, 10).Select(n => n < 7), traffic[1].trafficCars.Select(c => c.activeInHierarchy));
	}
}
