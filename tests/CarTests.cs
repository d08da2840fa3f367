/*
 * Checks car scripts on hand-built scenes: BrakeLights follows the Vertical axis and the static
 * indicatorStatus, StartGame applies saved PlayerPrefs menu choices to the selected car, track and
 * clock, and selectedgamecar follows the player car with a camera, counts its distance and adds
 * overtake scores. Each scene is activated only after its fields are set, so the scripts' start-up
 * code sees them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : SceneTest
{
	/// <summary>
	/// Builds a car whose AxisCarController reads braking from Vertical below zero, with one brake
	/// flare, four corner flares and three indicator renderers, and activates it last.
	/// </summary>
	static BrakeLights Lights(bool nightlight)
	{
		GameObject car = Make("car");
		car.AddComponent<AxisCarController>();
		BrakeLights lights = car.AddComponent<BrakeLights>();
		lights.nightlight = nightlight;
		// A fresh material reads 0 for _Intensity until the script sets it.
		lights.brakeLights = new Material();
		lights.brakeFlares = new[] { Make("brake flare", car).AddComponent<LensFlare>() };
		lights.FrontLeft = Make("front left", car).AddComponent<LensFlare>();
		lights.FrontRight = Make("front right", car).AddComponent<LensFlare>();
		lights.BackLeft = Make("back left", car).AddComponent<LensFlare>();
		lights.BackRight = Make("back right", car).AddComponent<LensFlare>();
		lights.LeftIndicator = Make("left", car).AddComponent<MeshRenderer>();
		lights.RightIndicator = Make("right", car).AddComponent<MeshRenderer>();
		lights.WarningIndicator = Make("warning", car).AddComponent<MeshRenderer>();
		car.SetActive(true);
		return lights;
	}

	[Theory]
	[InlineData(false, 0f)]
	[InlineData(true, 1f)]
	public void BrakeRaisesTheBrakeLightsAndReleaseLowersThem(bool nightlight, float rest)
	{
		BrakeLights lights = Lights(nightlight);
		Input.SetAxis("Vertical", -1);
		Run(10);
		Assert.Equal(2f, lights.brakeLights.GetFloat("_Intensity"));
		Assert.Equal(2f, lights.brakeFlares[0].brightness);
		Input.SetAxis("Vertical", 0);
		Run(10);
		Assert.Equal(rest, lights.brakeLights.GetFloat("_Intensity"));
		Assert.Equal(rest, lights.brakeFlares[0].brightness);
	}

	/// <summary>
	/// Status 1 blinks both sides and the warning lamp, 2 only the right side, 3 only the left.
	/// </summary>
	[Theory]
	[InlineData(1, true, true, true)]
	[InlineData(2, false, true, false)]
	[InlineData(3, true, false, false)]
	public void IndicatorsBlinkTheirSideAndGoOff(int status, bool left, bool right, bool warning)
	{
		BrakeLights lights = Lights(false);
		BrakeLights.indicatorStatus = status;
		bool on = false, off = false;
		// Over 60 frames both lit and dark frames must appear, and on each frame the flares read 2
		// only on a chosen side while lit, the back flares matching the front.
		for (int i = 0; i < 60; i++) {
			Run(1);
			bool lit = lights.LeftIndicator.enabled || lights.RightIndicator.enabled;
			on |= lit;
			off |= !lit;
			Assert.Equal(left && lit, lights.LeftIndicator.enabled);
			Assert.Equal(right && lit, lights.RightIndicator.enabled);
			Assert.Equal(warning && lit, lights.WarningIndicator.enabled);
			Assert.Equal(left && lit ? 2f : 0f, lights.FrontLeft.brightness);
			Assert.Equal(right && lit ? 2f : 0f, lights.FrontRight.brightness);
			Assert.Equal(lights.FrontLeft.brightness, lights.BackLeft.brightness);
			Assert.Equal(lights.FrontRight.brightness, lights.BackRight.brightness);
		}
		Assert.True(on && off);
		// indicatorStatus is static, so it is set back to 0 here; one frame later every flare and
		// indicator must be off.
		BrakeLights.indicatorStatus = 0;
		Run(1);
		Assert.Equal(0f, lights.FrontLeft.brightness + lights.FrontRight.brightness + lights.BackLeft.brightness + lights.BackRight.brightness);
		Assert.False(lights.LeftIndicator.enabled || lights.RightIndicator.enabled || lights.WarningIndicator.enabled);
	}

	/// <summary>
	/// Rows: all assists off, touch controls, editor, no saved time; assists on, manual gearbox
	/// with axis controls, wheeldrive 2; all zeros. A gametime below 0 means the key is not saved.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 1, 1, 1, true, -1f)]
	[InlineData(0, 0, 1, 2, 0, false, 300f)]
	[InlineData(0, 0, 0, 0, 0, false, 300f)]
	public void RaceStartAppliesTheMenuChoicesToTheSelectedCar(int assistsOff, int controls, int transmission, int wheeldrive, int difficulty, bool editor, float gametime)
	{
		GameObject scene = Make("scene");
		GameObject car = Make("car", scene);
		// The car and the second track start inactive, so finding both active afterwards shows
		// StartGame switched on the chosen car and the saved track 1.
		car.SetActive(false);
		MobileCarController mobile = car.AddComponent<MobileCarController>();
		AxisCarController axis = car.AddComponent<AxisCarController>();
		Drivetrain drivetrain = car.AddComponent<Drivetrain>();
		car.AddComponent<Arcader>();
		car.AddComponent<CarDynamics>().controller = CarDynamics.Controller.mobile;
		DashBoard dashboard = Make("dashboard", scene).AddComponent<DashBoard>();
		GameObject cars = Make("cars", scene);
		cars.AddComponent<carselector>().menuCars = new[] { new carselector.Cars { gameCar = car, dashboard = dashboard.gameObject } };
		tracks selector = Make("tracks", scene).AddComponent<tracks>();
		selector.track = new[] { new tracks.Tracks { trackGO = Make("track 0", scene) }, new tracks.Tracks { trackGO = Make("track 1", scene) } };
		selector.enabled = false;
		selector.track[1].trackGO.SetActive(false);
		GameObject race = Make("race", scene);
		race.SetActive(false);
		StartGame start = race.AddComponent<StartGame>();
		start.trackSelector = selector.gameObject;
		start.carsSelector = cars;
		start.timeManager = Make("clock", scene);
		GameTime clock = start.timeManager.AddComponent<GameTime>();
		// An assist pref of 1 switches that assist off: the checks expect ABS, ESP and TCS true on
		// both controllers unless assistsOff is 1.
		foreach (string key in new[] { "abs", "esp", "tcs" })
			PlayerPrefs.SetInt(key, assistsOff);
		PlayerPrefs.SetInt("controls", controls);
		PlayerPrefs.SetInt("transmission", transmission);
		PlayerPrefs.SetInt("wheeldrive", wheeldrive);
		PlayerPrefs.SetInt("difficulty", difficulty);
		PlayerPrefs.SetInt("track", 1);
		if (gametime >= 0)
			PlayerPrefs.SetFloat("gametime", gametime);
		Application.isEditor = editor;
		scene.SetActive(true);
		race.SetActive(true);

		Assert.True(car.activeSelf && selector.track[1].trackGO.activeSelf);
		foreach (CarController controller in new CarController[] { mobile, axis })
			Assert.Equal(new[] { assistsOff != 1, assistsOff != 1, assistsOff != 1 }, new[] { controller.ABS, controller.ESP, controller.TCS });
		Assert.Equal(controls == 1, mobile.touchControl && mobile.smoothInput);
		// Manual needs transmission 1 with axis controls, so the first row, with touch controls,
		// stays automatic; manual also picks the Wheel speedometer and turns RPM smoothing off.
		bool manual = transmission == 1 && controls == 0;
		Assert.Equal(!manual, drivetrain.automatic);
		Assert.Equal(manual ? DashBoard.SpeedoMeterType.Wheel : DashBoard.SpeedoMeterType.RigidBody, dashboard.speedoMeterType);
		Assert.Equal(!manual, dashboard.RPMsmooth);
		// wheeldrive picks by index: 0 gives FWD, 1 AWD, 2 RWD.
		Assert.Equal(new[] { Drivetrain.Transmissions.FWD, Drivetrain.Transmissions.AWD, Drivetrain.Transmissions.RWD }[wheeldrive], drivetrain.transmission);
		Assert.Equal(difficulty == 1, car.GetComponent<Arcader>().enabled);
		Assert.Equal(editor ? CarDynamics.Controller.axis : CarDynamics.Controller.mobile, car.GetComponent<CarDynamics>().controller);
		// Without a saved gametime the clock falls back to 450.
		Assert.Equal(gametime >= 0 ? gametime : 450f, clock._timeOfDay);
	}

	[Fact]
	public void PlayerCarIsFollowedAndItsDistanceAndOvertakesCount()
	{
		GameObject scene = Make("scene");
		Program.Box(Make("road", scene), "Untagged", new Vector3(0, -0.5f, 0), new Vector3(1000, 1, 10));
		GameObject cars = Make("cars", scene, 0, 0.5f, 0);
		GameObject car = Make("car", cars);
		// Turned 90 degrees about y, its forward is +x, so the x velocity set below drives it
		// straight ahead.
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		Rigidbody body = car.AddComponent<Rigidbody>();
		car.AddComponent<Drivetrain>();
		cars.AddComponent<carselector>().menuCars = new[] { new carselector.Cars { gameCar = car } };
		GameObject race = Make("race", scene);
		race.SetActive(false);
		selectedgamecar player = race.AddComponent<selectedgamecar>();
		player.carSelector = cars;
		player.distanceOn = true;
		player.backCamera = Make("camera", race);
		player.backCamera.AddComponent<CarCameraScript>();
		UILabel[] labels = new UILabel[3];
		for (int i = 0; i < 3; i++)
			labels[i] = Make("label " + i, race).AddComponent<UILabel>();
		player.distanceNGUIlable = labels[0].gameObject;
		player.scoresLeftNGUIlable = labels[1].gameObject;
		player.scoresRightNGUIlable = labels[2].gameObject;
		player.overtakes = new[] { new AudioClip(), new AudioClip() };
		scene.SetActive(true);
		race.SetActive(true);
		Assert.Same(car, player.selectedCar);

		body.velocity = new Vector3(20, 0, 0);
		Run(10);
		// After 10 frames the distance is 3.6 and the label shows it rounded to 4.
		Assert.Equal(3.6f, player.distance, 3);
		Assert.Equal("4", labels[0].text);
		Transform camera = player.backCamera.transform;
		// The camera sits 6 behind the car along its forward and 2.5 above it, looking at the car.
		Near(car.transform.position - car.transform.forward * 6 + Vector3.up * 2.5f, camera.position);
		Near((car.transform.position - camera.position).normalized, camera.forward);

		body.velocity = new Vector3();
		car.transform.position = new Vector3(5, -1, 0);
		// The stub physics moves a body only by its velocity, zero here, so the height of 1 one
		// frame later comes from the scene's scripts putting the car back.
		Run(1);
		Assert.Equal(1, car.transform.position.y);

		float distance = player.distance;
		// Overtake scores add to the distance, 150.4 plus 80 making 230.4, show rounded on the
		// side labels, and every audio source must be playing one of the overtake clips.
		player.LeftScores(150.4f);
		player.RightScores(80f);
		Assert.Equal(distance + 230.4f, player.distance, 3);
		Assert.Equal(new[] { "150", "80" }, new[] { labels[1].text, labels[2].text });
		Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.True(a.isPlaying && player.overtakes.Contains(a.clip)));
		// Within 100 frames both score labels fade to an alpha below 0.01.
		Run(100);
		Assert.True(labels[1].color.a < 0.01f && labels[2].color.a < 0.01f);
	}
}
