/*
 * Builds small HUD scenes, runs them for a fixed number of frames, and checks the text, shadow
 * rotation and GUI items they produce.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
	[Fact]
	public void FpsCounterShowsFramesOverTheInterval()
	{
		GameObject scene = Make("scene");
		FPSC counter = scene.AddComponent<FPSC>();
		counter.FPSText = scene.AddComponent<GUIText>();
		scene.SetActive(true);
		Run(60);
		// Sixty frames of 0.02 s each give 50 frames per second, shown with two decimals.
		Assert.Equal("FPS : 50.00", counter.FPSText.text);
	}

	[Fact]
	public void BlobShadowLooksDownAndTurnsWithTheCar()
	{
		GameObject car = Make("car");
		GameObject shadow = Make("shadow", car);
		shadow.AddComponent<BlobShadowController>();
		car.transform.rotation = Quaternion.Euler(0, 30, 20);
		car.SetActive(true);
		Run(1);
		// The car is yawed 30 and rolled 20 degrees, but the shadow must still face straight down,
		// with its up axis following the car's heading.
		Near(-Vector3.up, shadow.transform.forward);
		Near(car.transform.forward, shadow.transform.up);
	}
}

public class TachometerTests : SceneTest
{
	[Theory]
	[InlineData(1200f, 2, -30f, "2")]
	[InlineData(3000f, 0, 90f, "N")]
	public void NeedleFollowsTheRpmAndTheGearShows(float rpm, int gear, float angle, string shown)
	{
		GameObject buggy = Make("buggy");
		BuggyCar car = buggy.AddComponent<BuggyCar>();
		car.enabled = false;
		car.motorRPM = rpm;
		car.currentGear = gear;
		car.speed = 42.7f;
		BuggyGUI gui = buggy.AddComponent<BuggyGUI>();
		gui.arrow = new Texture2D();
		buggy.SetActive(true);
		Run(1);
		Assert.Equal(angle, GUI.drawn.Single(d => d.image == gui.arrow).angle, 3);
		Assert.Equal(gear > 0 ? Color.green : Color.red, GUI.drawn.Single(d => d.text == shown).color);
		// A speed of 42.7 must read 42, so the speed is cut, not rounded.
		Assert.Contains(GUI.drawn, d => d.text == "42 KM/H");
	}
}
