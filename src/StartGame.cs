using UnityEngine;

/// <summary>
/// Applies the saved menu choices to the chosen car, dashboard, clock and track when this object is
/// enabled. Every choice is read from PlayerPrefs, so a missing key reads as 0.
/// </summary>
public class StartGame : MonoBehaviour {

	public GameObject trackSelector;//Reference to the TrackSelector that holds all tracks
	bool night;//Determines if it is night or not
	public GameObject carsSelector;//Reference to the CarSelector that holds all cars
	GameObject track;//The selected track
	GameObject car;//The selected car
	GameObject dashboard;//The selected car's dashboard
	public GameObject timeManager;//Reference to the Fast Game Time Manager

	// Use this for initialization
	void OnEnable () {
		// The "selectedcar" index must be inside menuCars. A missing key gives 0, the first car.
		car = carsSelector.GetComponent<carselector>().menuCars[PlayerPrefs.GetInt("selectedcar")].gameCar;//Selecting the appropriate car from the CarSelector
		dashboard = carsSelector.GetComponent<carselector>().menuCars[PlayerPrefs.GetInt("selectedcar")].dashboard;//Selecting the appropriate car's dashboard from the CarSelector
		car.SetActive(true);//Activating the selected car
		// A stored value of 1 sets ABS to false and any other value sets it to true. ESP and TCS
		// below follow the same mapping.
		if(PlayerPrefs.GetInt("abs") == 1){//Checking to see if the ABS is enabled or not
			// Both controller components get the same flag, whichever of them ends up driving the
			// car.
			car.GetComponent<MobileCarController>().ABS = false;//Disabling the ABS for the selected car
			car.GetComponent<AxisCarController>().ABS = false;
		}else{
			car.GetComponent<MobileCarController>().ABS = true;//Enabling the ABS for the selected car
			car.GetComponent<AxisCarController>().ABS = true;
		}
		if(PlayerPrefs.GetInt("esp") == 1){//Checking to see if the ESP is enabled or not
			car.GetComponent<MobileCarController>().ESP = false;//Disabling the ESP for the selected car
			car.GetComponent<AxisCarController>().ESP = false;
		}else{
			car.GetComponent<MobileCarController>().ESP = true;//Enabling the ESP for the selected car
			car.GetComponent<AxisCarController>().ESP = true;
		}
		if(PlayerPrefs.GetInt("tcs") == 1){//Checking to see if the TCS is enabled or not
			car.GetComponent<MobileCarController>().TCS = false;//Disabling the TCS for the selected car
			car.GetComponent<AxisCarController>().TCS = false;
		}else{
			car.GetComponent<MobileCarController>().TCS = true;//Enabling the TCS for the selected car
			car.GetComponent<AxisCarController>().TCS = true;
		}
		// A value of 1 selects touch with smoothed input. Anything else selects tilt with raw
		// input.
		if(PlayerPrefs.GetInt("controls") == 1){//Checking to see which control type has been selecetd
			car.GetComponent<MobileCarController>().touchControl = true;//Setting the controls for the selected car on Touch Control
			car.GetComponent<MobileCarController>().smoothInput = true;
		}else{
			car.GetComponent<MobileCarController>().touchControl = false;//Setting the controls for the selected car on Tilt Control
			car.GetComponent<MobileCarController>().smoothInput = false;
		}
		// Manual shifting needs both "transmission" == 1 and "controls" == 0. Every other
		// combination falls through to automatic.
		if(PlayerPrefs.GetInt("transmission") == 1 && PlayerPrefs.GetInt("controls") == 0){//Checking to see which transmission type has been selected
			car.GetComponent<Drivetrain>().automatic = false;//Setting the transmission for the selected car on Manual Transmission
			// With manual shifting the speedometer uses the Wheel source and RPM is not smoothed.
			// Automatic uses RigidBody with smoothed RPM.
			dashboard.GetComponent<DashBoard>().speedoMeterType = DashBoard.SpeedoMeterType.Wheel;
			dashboard.GetComponent<DashBoard>().RPMsmooth = false;
		}else{
			car.GetComponent<Drivetrain>().automatic = true;//Setting the transmission for the selected car on Automatic Transmission
			dashboard.GetComponent<DashBoard>().speedoMeterType = DashBoard.SpeedoMeterType.RigidBody;
			dashboard.GetComponent<DashBoard>().RPMsmooth = true;
		}
		// Only 0, 1 and 2 are handled. Any other value leaves the Drivetrain's transmission as it
		// is.
		if(PlayerPrefs.GetInt("wheeldrive") == 0){//Checking to see which wheel drive has been selected
			car.GetComponent<Drivetrain>().transmission = Drivetrain.Transmissions.FWD;//Setting the wheeldrive for the selected car on FWD
		}else if(PlayerPrefs.GetInt("wheeldrive") == 1){
			car.GetComponent<Drivetrain>().transmission = Drivetrain.Transmissions.AWD;//Setting the wheeldrive for the selected car on AWD
		}else if(PlayerPrefs.GetInt("wheeldrive") == 2){
			car.GetComponent<Drivetrain>().transmission = Drivetrain.Transmissions.RWD;//Setting the wheeldrive for the selected car on RWD
		}
		if(PlayerPrefs.GetInt("difficulty") == 1){//Checking to see which difficulty has been selected
			car.GetComponent<Arcader>().enabled = true;//Enabling the arcader difficulty helper
		}else{
			car.GetComponent<Arcader>().enabled = false;//Disabling the arcader difficulty helper
		}
		// Running in the editor forces the axis controller so the car can be driven from the
		// keyboard, whatever was chosen in the menu.
		if(Application.isEditor){//Checking to see if Unity Editor is being used
			car.GetComponent<CarDynamics>().controller = CarDynamics.Controller.axis;//Setting the controller to the axis controller if it is, so it can be controlled with keyboard
		}
		// The 450 default must match the one used in TrackTimeCustomize, so a first run shows the
		// same time in the menu and in the game.
		timeManager.GetComponent<GameTime>()._timeOfDay = PlayerPrefs.GetFloat("gametime",450f);//Selecting the saved time value
		// The "track" index must be inside the tracks array. It is the same key the track selector
		// writes.
		track = trackSelector.GetComponent<tracks>().track[PlayerPrefs.GetInt("track")].trackGO;//Selecting the appropriate track from the TrackSelector
		track.SetActive(true);//Activating that track
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
