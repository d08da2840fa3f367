// The start: does Unity's part. It builds the race scene and the buggy scene in code, with fields set as
// a saved scene holds them (fields first, then the scene is activated), runs frames through the engine
// stand-in in stubs/, and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One frame lasts 0.02 s, so the race's 1000 frames cover 20 s of game time and the buggy's
	/// 600 frames cover 12 s; each printed time is the frame count times Step.
	/// </summary>
	const float Step = 0.02f;//One frame

	public static void Main()
	{
		// Empties the pref store first, so every GetInt below reads only what this run's menu,
		// clicks and handlers wrote.
		PlayerPrefs.DeleteAll();
		Race();
		// Engine.Reset forgets every race object and clears the clock, input, GUI record and
		// physics contacts, so the buggy frames run only the buggy scene's scripts.
		Engine.Reset();
		Buggy();
	}

	/// <summary>A scene object: a root is built inactive and activated once the scene is built.</summary>
	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		// A new GameObject is registered with the engine and starts active; a root is switched off
		// before any component is added, so AddComponent does not wake the root's own scripts
		// until the caller activates it with every field set.
		GameObject go = new GameObject(name);
		if (parent == null)
			go.SetActive(false);
		else
			go.transform.parent = parent.transform;
		// Set after the parent is assigned, so x, y and z are offsets from the parent rather than
		// world coordinates.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Sets the tag on the whole object and returns the new collider, whose gameObject TrafficCar
	/// uses to put TrafficCrash beside it.
	/// </summary>
	public static BoxCollider Box(GameObject go, string tag, Vector3 center, Vector3 size)
	{
		go.tag = tag;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return box;
	}

	/// <summary>A traffic car on a road: two models, each with its stop lights, blinkers, detail levels, colour and a box tagged "Car".</summary>
	public static trafic TrafficCar(GameObject road, GameObject race, float lane, float z)
	{
		GameObject car = Make("Traffic car", road, lane, 0, z);
		trafic t = car.AddComponent<trafic>();
		t.speedmin = 10f;
		t.speedmax = 20f;
		t.distanceforward = 120f;
		t.distanceback = 40f;
		t.currentProps = race;
		t.multipleCars = true;
		t.raycastHeight = 0.5f;
		// Lanes sit at x -3.5, 0 and 3.5, so a turn moves 3.5 to either side; canTurnLeft is false
		// only for the -3.5 lane (-3.5 > -3 fails) and canTurnRight only for the 3.5 lane, while
		// the middle lane may turn both ways.
		t.turnLeftX = lane - 3.5f;
		t.turnRightX = lane + 3.5f;
		t.canTurnLeft = lane > -3f;
		t.canTurnRight = lane < 3f;
		t.wheels = new GameObject[] { Make("Wheel", car) };
		t.carprefab = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			GameObject model = Make(i == 0 ? "Sedan" : "Van", car);
			ElementsCar elements = model.AddComponent<ElementsCar>();
			elements.stopSignals = Make("Stop lights", model);
			elements.turnSignalLeft = Make("Left blinker", model);
			elements.turnSignalRight = Make("Right blinker", model);
			foreach (GameObject light in new[] { elements.stopSignals, elements.turnSignalLeft, elements.turnSignalRight })
				light.SetActive(false);
			elements.collider = Make("Body box", model);
			// The body box is tagged "Car", and TrafficCrash sits on that collider's object, not
			// on the model.
			Box(elements.collider, "Car", new Vector3(0, 0.75f, 0), new Vector3(2, 1.5f, 4)).gameObject.AddComponent<TrafficCrash>();
			TrafficLods lods = model.AddComponent<TrafficLods>();
			lods.lod0 = Make("LOD0", model);
			lods.lod1 = Make("LOD1", model);
			lods.lod2 = Make("LOD2", model);
			model.AddComponent<MeshRenderer>();
			// ColorRandom looks up the Renderer on its own object, so the MeshRenderer added just
			// before must stay on the model.
			model.AddComponent<ColorRandom>();
			t.carprefab[i] = model;
		}
		return t;
	}

	static void Race()
	{
		GameObject scene = Make("Race scene");
		// The road is a box 14 wide and 1 thick whose top is at y 0 (centre -0.5, height 1),
		// 100000 long along z.
		Box(Make("Road", scene), "Untagged", new Vector3(0, -0.5f, 0), new Vector3(14, 1, 100000));

		// The menu: tracks, the car, the transmission choice, the time and traffic sliders
		GameObject trackSelector = Make("TrackSelector", scene);
		tracks trackList = trackSelector.AddComponent<tracks>();
		// Race is made before the tracks because each traffic car takes it as currentProps; it
		// stays off until the player's choices are made.
		GameObject race = Make("Race", scene);
		race.SetActive(false);
		string[] trackNames = { "Highway", "Snowy highway" };
		trackList.track = new tracks.Tracks[2];
		CreateTraffic[] traffic = new CreateTraffic[2];
		GameObject snowbanks = Make("Snowbanks", scene);
		snowbanks.SetActive(false);
		for (int i = 0; i < 2; i++) {
			GameObject trackGO = Make(trackNames[i], scene);
			trackGO.SetActive(false);
			GameObject trafficGO = Make("Traffic", trackGO);
			traffic[i] = trafficGO.AddComponent<CreateTraffic>();
			// For n from 0 to 9 the lane is 3.5 × (n % 3 − 1), cycling -3.5, 0, 3.5, and z is 40 +
			// 14n, so n = 4 sits in lane 0 at z 96; each track gets its own ten cars.
			traffic[i].trafficCars = Enumerable.Range(0, 10).Select(n => TrafficCar(trafficGO, race, 3.5f * (n % 3 - 1), 40 + 14 * n).gameObject).ToArray();
			// All ten are switched off here; CreateTraffic.OnEnable turns on only the first
			// trafficNumber of them when its object becomes active.
			foreach (GameObject car in traffic[i].trafficCars)
				car.SetActive(false);
			// Only the second track, "Snowy highway", lists the snowbanks to switch on; neither
			// track lists anything to switch off.
			trackList.track[i] = new tracks.Tracks { name = trackNames[i], trackGO = trackGO, trafficGO = trafficGO, active = i == 1 ? new[] { snowbanks } : new GameObject[0], deactive = new GameObject[0] };
		}

		GameObject carSelector = Make("CarSelector", scene);
		GameObject playerCar = Make("Player car", carSelector, 0, 0.5f, 0);
		playerCar.SetActive(false);
		Box(playerCar, "Player", new Vector3(0, 0.25f, 0), new Vector3(1.5f, 1.5f, 4));
		Rigidbody body = playerCar.AddComponent<Rigidbody>();
		body.mass = 1200f;
		Drivetrain drivetrain = playerCar.AddComponent<Drivetrain>();
		drivetrain.maxPower = 210f;
		drivetrain.maxTorque = 280f;
		playerCar.AddComponent<AxisCarController>();
		playerCar.AddComponent<MobileCarController>();
		playerCar.AddComponent<CarDynamics>().controller = CarDynamics.Controller.mobile;
		playerCar.AddComponent<Arcader>();
		playerCar.AddComponent<SoundController>();
		GameObject dashboard = Make("Dashboard", carSelector);
		dashboard.AddComponent<DashBoard>();
		// The menu offers a single car, with its dashboard and a camera made as a child of that
		// car.
		carSelector.AddComponent<carselector>().menuCars = new[] { new carselector.Cars { gameCar = playerCar, dashboard = dashboard, gameCarCamera = Make("Car camera", playerCar) } };

		GameObject transmission = Make("Transmission", scene);
		SelectedButtonInt group = transmission.AddComponent<SelectedButtonInt>();
		group.prefsName = "transmission";
		string[] choices = { "Automatic", "Manual" };
		group.buttons = new GameObject[2];
		// Button i stores value i under "transmission", so Automatic is 0 and Manual is 1; Buttons
		// marks as chosen the one whose UIButton is disabled.
		for (int i = 0; i < 2; i++) {
			group.buttons[i] = Make(choices[i], transmission);
			group.buttons[i].AddComponent<UIButton>();
			SettingsButton button = group.buttons[i].AddComponent<SettingsButton>();
			button.parent = group;
			button.prefName = "transmission";
			button.value = i;
		}

		GameObject timeManager = Make("GameTime", scene);
		timeManager.AddComponent<GameTime>().dayCycleInMinutes = 15f;
		GameObject timeSlider = Make("Time slider", scene);
		timeSlider.AddComponent<UISlider>();
		TrackTimeCustomize time = timeSlider.AddComponent<TrackTimeCustomize>();
		time.gameTime = timeManager;
		time.timeLable = Make("Time label", scene);
		time.timeLable.AddComponent<UILabel>();
		GameObject trafficSlider = Make("Traffic slider", scene);
		trafficSlider.AddComponent<UISlider>();
		TrafficVolumeCustomize volume = trafficSlider.AddComponent<TrafficVolumeCustomize>();
		volume.trackSelector = trackSelector;

		// The race: the start, the player's car and score, the snow
		StartGame start = race.AddComponent<StartGame>();
		start.trackSelector = trackSelector;
		start.carsSelector = carSelector;
		start.timeManager = timeManager;
		GameObject backCamera = Make("Back camera", race);
		backCamera.AddComponent<CarCameraScript>();
		selectedgamecar player = race.AddComponent<selectedgamecar>();
		player.carSelector = carSelector;
		player.backCamera = backCamera;
		player.distanceOn = true;
		player.distanceNGUIlable = Make("Distance label", race);
		player.scoresLeftNGUIlable = Make("Left score", race);
		player.scoresRightNGUIlable = Make("Right score", race);
		foreach (GameObject label in new[] { player.distanceNGUIlable, player.scoresLeftNGUIlable, player.scoresRightNGUIlable })
			label.AddComponent<UILabel>();
		player.overtakes = new[] { new AudioClip { name = "overtake" } };
		GameObject snow = Make("Snow", race);
		snow.AddComponent<SnowEnable>();

		// Activating the root last wakes the scene's scripts with all fields already set; their
		// Start runs at the first Frame, before that frame's FixedUpdate and Update.
		scene.SetActive(true);
		Engine.Frame(Step);
		Console.WriteLine("Menu: " + Buttons(group) + ", time " + time.timeLable.GetComponent<UILabel>().text + ", traffic " + PlayerPrefs.GetInt("trafficvolume"));

		// The player's choices
		group.buttons[1].SendMessage("OnClick");
		Engine.Frame(Step);
		// The track and both sliders are applied by calling their handlers directly after the
		// values are set; 0.75 and 1 are the slider positions those handlers read.
		trackList.NextTrack();
		timeSlider.GetComponent<UISlider>().value = 0.75f;
		time.TimeChange();
		trafficSlider.GetComponent<UISlider>().value = 1f;
		volume.TrafficVolumeChange();
		Engine.Frame(Step);
		Console.WriteLine("Chosen: " + Buttons(group) + ", track " + trackList.track[PlayerPrefs.GetInt("track")].name + ", time " + time.timeLable.GetComponent<UILabel>().text + ", traffic " + PlayerPrefs.GetInt("trafficvolume"));

		// Switching Race on wakes StartGame, selectedgamecar, the back camera and the snow
		// together; their Start runs at the next Frame.
		race.SetActive(true);
		Console.WriteLine("Race: " + trackNames[PlayerPrefs.GetInt("track")]
			+ ", automatic " + drivetrain.automatic + ", " + drivetrain.transmission + ", speedometer " + dashboard.GetComponent<DashBoard>().speedoMeterType
			+ ", ABS " + playerCar.GetComponent<MobileCarController>().ABS + ", touch " + playerCar.GetComponent<MobileCarController>().touchControl
			+ ", arcade " + playerCar.GetComponent<Arcader>().enabled + ", time of day " + timeManager.GetComponent<GameTime>()._timeOfDay + " s");
		body.velocity = new Vector3(0, 0, 25);
		for (int frame = 1; frame <= 1000; frame++) {
			Engine.Frame(Step);
			// Prints only every 250th frame, at 5, 10, 15 and 20 s.
			if (frame % 250 != 0)
				continue;
			// snow tests false once the Snow object has been destroyed at the end of a frame,
			// since Object's bool conversion checks destroyed; "none" means something destroyed
			// it.
			Console.WriteLine("t " + frame * Step + " s: distance " + player.distanceNGUIlable.GetComponent<UILabel>().text + ", snow " + (snow ? "falling" : "none"));
			// Lists the cars of the track saved in the "track" pref that are active in the
			// hierarchy, flagging a car when any of its active models has its stop lights on.
			foreach (trafic car in traffic[PlayerPrefs.GetInt("track")].trafficCars.Select(c => c.GetComponent<trafic>()).Where(c => c.gameObject.activeInHierarchy))
				Console.WriteLine("  traffic car at " + car.transform.position + (car.carprefab.Any(m => m.activeSelf && m.GetComponent<ElementsCar>().stopSignals.activeSelf) ? ", stop lights on" : ""));
		}
	}

	static string Buttons(SelectedButtonInt group)
	{
		return string.Join(" ", group.buttons.Select(b => b.name + (b.GetComponent<UIButton>().isEnabled ? "" : "(chosen)")));
	}

	static void Buggy()
	{
		BuggyScene();
		// Full throttle for frames 1 to 500 (10 s); from frame 501 the axis is released and Jump
		// is pressed.
		Input.SetAxis("Vertical", 1f);
		for (int frame = 1; frame <= 600; frame++) {
			if (frame == 501) {
				Input.SetAxis("Vertical", 0f);
				Input.SetButton("Jump", true);
			}
			Engine.Frame(Step);
			// Prints every 50th frame, each second, joining the text entries of GUI.drawn and
			// skipping those without text.
			if (frame % 50 == 0)
				Console.WriteLine("Buggy t " + frame * Step + " s" + (frame > 500 ? " (brake)" : " (throttle)") + ": " + string.Join(" | ", GUI.drawn.Where(d => d.text != null).Select(d => d.text)));
		}
	}

	/// <summary>A buggy with its wheels and axles, its tachometer, a blob shadow and a brake light, on a road.</summary>
	public static BuggyCar BuggyScene()
	{
		GameObject scene = Make("Buggy scene");
		// A road box 20 wide with its top at y 0, 10000 long.
		Box(Make("Road", scene), "Untagged", new Vector3(0, -0.5f, 0), new Vector3(20, 1, 10000));
		// Dust is its own root, so it stays inactive when the buggy scene is activated at the end.
		GameObject dust = Make("Dust");
		dust.AddComponent<ParticleEmitter>();

		GameObject buggy = Make("Buggy", scene, 0, 0.5f, 0);
		buggy.AddComponent<Rigidbody>().mass = 300f;
		buggy.AddComponent<AudioSource>();
		BuggyCar car = buggy.AddComponent<BuggyCar>();
		car.WheelParticle = dust;
		// One brake light, starting at intensity 0.
		car.brakeLights = new[] { Make("Brake light", buggy).AddComponent<Light>() };
		car.brakeLights[0].intensity = 0f;
		car.connectWheels = new BuggyCar.myWheels();
		car.connectAxel = new BuggyCar.myAxels();
		Transform[] axles = new Transform[4];
		Transform[] wheels = new Transform[4];
		string[] names = { "FR", "FL", "BR", "BL" };
		for (int i = 0; i < 4; i++) {
			// x is 0.8 for even i (FR, BR) and -0.8 for odd i (FL, BL); z is 1.2 for the first two
			// (front) and -1.2 otherwise, so BR (i = 2) sits at (0.8, -0.2, -1.2).
			axles[i] = Make("Axle " + names[i], buggy, i % 2 == 0 ? 0.8f : -0.8f, -0.2f, i < 2 ? 1.2f : -1.2f).transform;
			// Each wheel is a child of its axle, at the axle's origin.
			wheels[i] = Make("Wheel " + names[i], axles[i].gameObject).transform;
		}
		car.connectWheels.wheelFR = wheels[0];
		car.connectWheels.wheelFL = wheels[1];
		car.connectWheels.wheelBR = wheels[2];
		car.connectWheels.wheelBL = wheels[3];
		car.connectAxel.axelWheelFR = axles[0];
		car.connectAxel.axelWheelFL = axles[1];
		car.connectAxel.axelWheelBR = axles[2];
		car.connectAxel.axelWheelBL = axles[3];
		car.connectAxel.steer_arm = Make("Steer arm", buggy).transform;
		car.connectAxel.steer_wheel = Make("Steering wheel", buggy).transform;
		car.connectAxel.turnWheel_FR = Make("Turn FR", buggy).transform;
		car.connectAxel.turnWheel_FL = Make("Turn FL", buggy).transform;
		BuggyGUI gui = buggy.AddComponent<BuggyGUI>();
		gui.arrow = new Texture2D { name = "arrow" };
		gui.tachoMeter = new Texture2D { name = "tachometer" };
		Make("Shadow", buggy).AddComponent<BlobShadowController>();
		// Activated last, as in Race, so Awake and OnEnable see every field set.
		scene.SetActive(true);
		return car;
	}
}
