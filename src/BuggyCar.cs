/*
 * Drives a four-wheeled physics car from player input. Start builds one WheelCollider child per
 * wheel transform and tunes its suspension, friction and wheel audio. Each physics step,
 * FixedUpdate reads the axes, runs a simple automatic gearbox and smooths a target engine RPM. It
 * then animates the wheel, axle and steering meshes from the colliders and writes motor, brake and
 * steer values back to them. Engine RPM is rebuilt from the driven-wheel rpm times the gear ratio
 * and scales torque through a 250-RPM-step efficiency table. OnGUI computes speed, which
 * FixedUpdate reads on the next step.
 */
using UnityEngine;
using System;

public class BuggyCar : MonoBehaviour {
	public GameObject checkForActive;
	public myWheels connectWheels;
	public myAxels connectAxel;
	public AudioClip hitWheelSoundClip;
	public Light[] brakeLights;
	public GameObject WheelParticle;
	public float suspensionDistance = 0.2F;
	public float springs = 1000.0F;
	public float dampers = 2.0f;
	public float wheelRadius = 0.25F;
	public float torque = 100.0f;
	public float brakeTorque = 2000.0F;
	public float wheelWeight = 3;
	public Vector3 shiftCentre = new Vector3(0.0f, -0.25f, 0.0f);
	public float maxSteerAngle = 30.0F;

	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2500;
	public float idleRPM = 500;

	public JWheelDrive wheelDrive = JWheelDrive.Front;

	public float fwdStiffness = 0.1f;
	public float swyStiffness = 0.1f;

	// flag for very basic automatic
	private bool automatic = true;

	/// <summary>
	/// Index 0 is reverse with a negative ratio and indices from 1 up are forward gears.
	/// currentGear indexes this array directly, and the ratio multiplies both the wheel rpm feeding
	/// motorRPM and the torque.
	/// </summary>
	public float[] gears = {
		-10f, 9f, 6f, 4.5f, 3f, 2.5f
	};

	[HideInInspector] public float speed;                               // The km/h the vehicle is moving at.
	[HideInInspector] public int currentGear;                                 // The current gear we are in.



	// private storage
	private AudioSource audioSource;
	private WheelData[] wheels;
	/// <summary>
	/// Holds a Time.timeSinceLevelLoad value; ShiftUp and ShiftDown do nothing before it. An
	/// up-shift locks shifting for 1 s and a down-shift for 0.1 s.
	/// </summary>
	private float shiftDelay;
	/// <summary>
	/// Smoothed throttle target; driven wheels spinning faster than this get zero motor torque.
	/// </summary>
	private float wantedRPM = 0.0f;
	[HideInInspector] public float motorRPM = 0.0f;
	private float killEngine;
	/// <summary>
	/// Holds one entry per wheel, in the same order as wheels.
	/// </summary>
	private GameObject[] wheelParticles = new GameObject[4];

	/// <summary>
	/// Torque multiplier looked up by motorRPM / 250, so 2000 RPM reads index 8, which holds 1.0.
	/// The table has 22 entries, and 5500 RPM (index 22) is clamped to the last one, 0.05.
	/// </summary>
	private float[] efficiencyTable = {
		0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.85f, 0.9f,  // 0-1750 RPM / 250 = 7
		1.0f,  1.0f, 0.95f, 0.80f, 0.7f, 0.6f, 0.5f,  // 2000-3500 RPM / 250 = 7
		0.45f, 0.4f, 0.36f, 0.33f, 0.3f, 0.2f, 0.1f,  // 3750-5250 RPM / 250 = 7
		0.05f
	};

	private float efficiencyTableStep = 250; // 250 RPM intervals = 22 steps for 0-5500 RPM
	public GUISkin skin;


	// WheelData is REQUIRED
	// Do not remove or change its name
	class WheelData {
		public Transform transform;
		public Transform Axel;
		public GameObject go;
		public WheelCollider col;
		public Vector3 startPos;
		public float rotation;
		/// <summary>
		/// Accumulated spin angle in degrees, wrapped into 0–360 each step.
		/// </summary>
		public float maxSteer;
		public bool motor;
		/// <summary>
		/// Picks the sign of the spin applied to the wheel mesh.
		/// </summary>
		public bool inverse;
	}

	[Serializable]
	public class myWheels {
		public Transform wheelFR;
		public Transform wheelFL;
		public Transform wheelBR;
		public Transform wheelBL;
	}

	[Serializable]
	public class myAxels {
		public Transform axelWheelFR;
		public bool InverseWheelFR;
		public Transform axelWheelFL;
		public bool InverseWheelFL;
		public Transform axelWheelBR;
		public bool InverseWheelBR;
		public Transform axelWheelBL;
		public bool InverseWheelBL;
		public Transform steer_arm;
		public Transform steer_wheel;
		public Transform turnWheel_FR;
		public Transform turnWheel_FL;
	}

	/// <summary>
	/// Adds a child object named WheelCollider at the wheel's world position, with zero motor
	/// torque, and records its local position in startPos. Throws when the wheel transform is
	/// unassigned.
	/// </summary>
	private WheelData SetWheelParams(Transform wheel,Transform Axel, float maxSteer, bool motor, bool inverse) {
		// Functions to Create Your Wheel Suspension and attach the WheelCollider Script to the wheel

		if (wheel == null)
			throw new Exception("wheel not connected to script!");

		WheelData data = new WheelData();
		GameObject wheelGO = new GameObject("WheelCollider");

		wheelGO.transform.parent = transform;
		wheelGO.transform.position = wheel.position;
		WheelCollider wheelCollider = (WheelCollider) wheelGO.AddComponent(typeof(WheelCollider));
		wheelCollider.motorTorque = 0;
		data.transform = wheel;
		data.Axel = Axel;
		data.go = wheelGO;
		data.col = wheelCollider;
		data.startPos = wheelGO.transform.localPosition;
		data.maxSteer = maxSteer;
		data.motor = motor;
		data.inverse = inverse;
		return data;
	}


	/// <summary>
	/// Wheels are stored in the order FR, FL, BR, BL, which FixedUpdate relies on: steering visuals
	/// use 0 and 1, and the brake lock uses 2 and 3. Only the front wheels get a steer limit, and
	/// wheelDrive decides which axle is motored (All powers both).
	/// </summary>
	void Start() {

		wheels = new WheelData[4];
		bool front = (wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All);
		bool back = (wheelDrive == JWheelDrive.Back || wheelDrive == JWheelDrive.All);

		wheels[0] = SetWheelParams(connectWheels.wheelFR, connectAxel.axelWheelFR, maxSteerAngle,front,connectAxel.InverseWheelFR);
		wheels[1] = SetWheelParams(connectWheels.wheelFL, connectAxel.axelWheelFL, maxSteerAngle,front,connectAxel.InverseWheelFL);
		wheels[2] = SetWheelParams(connectWheels.wheelBR, connectAxel.axelWheelBR, 0.0f, back,connectAxel.InverseWheelBR);
		wheels[3] = SetWheelParams(connectWheels.wheelBL, connectAxel.axelWheelBL, 0.0f, back,connectAxel.InverseWheelBL);

		foreach (WheelData data in wheels) {
			// apply settings
			WheelCollider col = data.col;
			col.suspensionDistance = suspensionDistance;
			// JointSpring and WheelFrictionCurve are structs, so each is copied, edited and
			// assigned back, because setting a field on the property directly would not compile.
			JointSpring js = col.suspensionSpring;
			js.spring = springs;
			js.damper = dampers;
			col.suspensionSpring = js;
			col.radius = wheelRadius;
			col.mass = wheelWeight;
			// Each wheel mesh gets its own AudioSource; FixedUpdate plays it while that wheel
			// touches ground.
			AudioSource audi = (AudioSource)data.transform.gameObject.AddComponent(typeof(AudioSource));
			audi.rolloffMode = AudioRolloffMode.Linear;
			audi.clip = hitWheelSoundClip;
			WheelFrictionCurve temp = col.forwardFriction;
			temp.asymptoteValue = 5000.0f;
			temp.extremumSlip = 2.0f;
			temp.asymptoteSlip = 20.0f;
			temp.stiffness = fwdStiffness;
			col.forwardFriction = temp;
			temp = col.sidewaysFriction;
			temp.asymptoteValue = 7500.0f;
			temp.asymptoteSlip = 2.0f;
			temp.stiffness = swyStiffness;
			col.sidewaysFriction = temp;
		}

		// The shift is added to the Rigidbody's computed centre; the default moves it 0.25 down,
		// which lowers the car's balance point.
		GetComponent<Rigidbody>().centerOfMass += shiftCentre;

		// The engine sound is optional; FixedUpdate skips the pitch update when it is absent.
		audioSource = (AudioSource)GetComponent(typeof(AudioSource));

		if (audioSource == null)
			Debug.Log("No audio source, add one to the car with looping engine noise (but can be turned off");
	}

	void Update () {
		if (Input.GetKeyDown("page up")) ShiftUp();
		if (Input.GetKeyDown("page down")) ShiftDown();
	}
	/// <summary>
	/// Ignored while the lock runs. At the top gear nothing changes and the lock is not renewed.
	/// For example, a shift at t = 10 allows the next one from t = 11.
	/// </summary>
	public void ShiftUp() {
		float t = Time.timeSinceLevelLoad;

		if (t < shiftDelay) return;

		if (currentGear < gears.Length - 1)  {
			currentGear++;
			shiftDelay = t + 1.0f;
		}
	}

	/// <summary>
	/// Stops at gear 0 (reverse), and locks shifting for only 0.1 s.
	/// </summary>
	public void ShiftDown() {
		float t = Time.timeSinceLevelLoad;

		if (t < shiftDelay) return;

		if (currentGear > 0)  {
			currentGear--;
			shiftDelay = t + 0.1f;
		}
	}


	void FixedUpdate() {
		var dt = Time.fixedDeltaTime;
		var vertical = 0.0f;
		var horizontal = 0.0f;
		var brake = false;


		// Input is read only while checkForActive is unset or active. Otherwise all inputs stay
		// zero, so the car coasts against the idle brake torque of 50.
		if (checkForActive == null || checkForActive.active) {

			horizontal = Input.GetAxis("Horizontal");
			vertical = Input.GetAxis("Vertical");
			brake = Input.GetButton("Jump");  //Handbrake in Edit > Project Settings > Input
		}


		// This is the most basic possible automatic transmission algorithm

		if (automatic && currentGear == 1 && vertical < 0) {
			// From first gear, pulling back drops to reverse. Because this is an else-if chain, at
			// most one shift is tried per step, and the lock can still block it.
			ShiftDown();
		} else if (automatic && currentGear == 0 && vertical > 0) {
			// In reverse, throttle returns to first gear.
			ShiftUp();
		} else if (automatic && motorRPM > shiftUpRPM && vertical > 0) {
			// Up-shifts under throttle once RPM passes shiftUpRPM.
			ShiftUp();
		} else if (automatic && motorRPM < shiftDownRPM && currentGear > 1) {
			// Down-shifts below shiftDownRPM, but never below first gear.
			ShiftDown();
		}

		// This is also very rudimentary automatic transmission
		if (automatic && currentGear == 0) vertical = - vertical;

		// Reverse
		if (vertical < 0.0f) {
			// Negative throttle after the reverse flip means braking, so throttle and target RPM
			// drop to zero. In gear 0 the flip turns pulling back into positive throttle, so the
			// car drives backwards through the negative ratio, and pushing forward brakes.
			brake = true;
			vertical = 0.0f;
			wantedRPM = 0.0f;
		}

		// The next statement is an easy way to simulate engine inertia
		wantedRPM = (5500.0f) * vertical * 0.1f + wantedRPM * 0.9f;


		// calculate the RPMs, and the wheel rotation
		float wheelRPM = 0.0f;
		// The blend just above moves wantedRPM 10% toward 5500 × throttle each step; full throttle
		// from zero gives 550, then 1045, and so on toward 5500.
		int drivenWheels = 0;
		int wheelIndex = 0;

		foreach(WheelData data in wheels)
		{
			var col = data.col;

			if (data.motor) {
				wheelRPM += col.rpm;
				drivenWheels++;
			}

			// col.rpm × 360 / 60 is degrees per second, and dt turns that into this step's spin.
			// For example, 600 rpm at dt 0.02 adds 72°.
			data.rotation = Mathf.Repeat(data.rotation + dt * col.rpm * 360.0f / 60.0f, 360.0f);

			// Only the front-right collider drives the steering arm and steering wheel meshes,
			// while each front wheel turns its own knuckle by its collider's steer angle.
			if (data == wheels[0]) {
				connectAxel.steer_arm.localRotation = Quaternion.Euler(0.0f,0.0f, -col.steerAngle);
				connectAxel.steer_wheel.localRotation = Quaternion.Euler(connectAxel.steer_wheel.localEulerAngles.x, connectAxel.steer_wheel.localEulerAngles.y, -col.steerAngle);
				data.transform.localRotation = Quaternion.Euler(data.rotation,0.0f,0.0f);
				connectAxel.turnWheel_FR.localRotation = Quaternion.Euler(0.0f,col.steerAngle,0.0f);
			} else if(data == wheels[1]) {
				data.transform.localRotation = Quaternion.Euler(data.rotation,0.0f,0.0f);
				connectAxel.turnWheel_FL.localRotation = Quaternion.Euler(0.0f,col.steerAngle,0.0f);
			}
			// While braking, the back wheels' stored angle is held at zero, so their meshes stop
			// spinning.
			if (brake)
			{
				if (data == wheels[2] || data == wheels[3]) {
					data.rotation = 0.0f;
				}
			}
			// This overwrites the rotation set above for the front wheels, using the sign chosen
			// by inverse.
			if(data.inverse) {			
				data.transform.localRotation = Quaternion.Euler(data.rotation,0.0f,0.0f);
			} else {
				data.transform.localRotation = Quaternion.Euler(-data.rotation,0.0f,0.0f);
			}


			var pos = data.transform.localPosition;
			WheelHit hit;


			// The particles, wheel sound and axle height only follow the wheel while the collider
			// reports a ground contact.
			if (col.GetGroundHit(out hit)) {
				if (WheelParticle) {
					// wheelParticles is indexed by the wheel's position in the wheels array. Each
					// wheel's particle object is made once and then reused.
					if (wheelParticles[wheelIndex] == null) {
						wheelParticles[wheelIndex] = (GameObject)Instantiate(
							WheelParticle,
							hit.point,
							Quaternion.identity
						);
						wheelParticles[wheelIndex].name = "WheelParticle";
						wheelParticles[wheelIndex].transform.parent = data.Axel.transform;
					}		
					ParticleEmitter emitter = wheelParticles[wheelIndex].GetComponent<ParticleEmitter>();
					emitter.emit = true;
					// Sizes scale with the km/h speed from OnGUI; 25 km/h gives a maxSize of 1.0,
					// which is then clamped to 0.5. minSize always ends at 0.1.
					emitter.minSize = speed / 50.0f;
					emitter.maxSize = speed / 25.0f;
					emitter.minSize = Mathf.Clamp(emitter.minSize, 0.1f, 0.1f);
					emitter.maxSize = Mathf.Clamp(emitter.maxSize, 0.1f, 0.5f);
				}
				// Volume is full from idleRPM upward; 250 RPM against the default 500 gives 0.5.
				data.transform.GetComponent<AudioSource>().volume = Mathf.Clamp(motorRPM / idleRPM,0f,1f);
				data.transform.GetComponent<AudioSource>().loop = true;
				if (!data.transform.GetComponent<AudioSource>().isPlaying) {				
					data.transform.GetComponent<AudioSource>().Play();
				}
				// With the defaults, 1500 RPM gives 1 + (1000 / 2000) × 2.5 = 2.25, clamped to the
				// range 1–5.
				float pitch = Mathf.Clamp(1f + (motorRPM - idleRPM) / (shiftUpRPM - idleRPM) * 2.5f,1.0f,5f);
				data.transform.GetComponent<AudioSource>().pitch = pitch;
				// Lowers pos.y by how far the wheel centre sits above the contact point beyond the
				// radius, measured along the car's up axis.
				pos.y -= Vector3.Dot(data.transform.position - hit.point, transform.up) - col.radius;
			} else {
				// Airborne: the emitter stops, the wheel sound fades 10% per step and stops
				// looping, and pos.y ends at zero.
				if (wheelParticles[wheelIndex] != null) {
					ParticleEmitter emitter = wheelParticles[wheelIndex].GetComponent<ParticleEmitter>();
					emitter.emit = false;
				}

				pos.y = data.startPos.y - suspensionDistance;
				data.transform.GetComponent<AudioSource>().volume = Mathf.Lerp(data.transform.GetComponent<AudioSource>().volume, 0f, 0.1f);
				data.transform.GetComponent<AudioSource>().loop = false;
				pos.y = 0f;
			}
			// The axle moves by pos.y relative to its current local height rather than to a fixed
			// rest height.
			data.Axel.localPosition = new Vector3(data.Axel.localPosition.x,data.Axel.localPosition.y + pos.y,data.Axel.localPosition.z);
			wheelIndex++;
		}
		// Lights ease toward 8 while braking or while the raw Vertical axis is negative. Using the
		// raw axis means they also light when reversing in gear 0; otherwise they fade to 0.
		foreach (Light brakeLight in brakeLights) {
			if(brake || (checkForActive == null || checkForActive.active) && Input.GetAxis("Vertical") < 0) {
				brakeLight.intensity = Mathf.Lerp(brakeLight.intensity,8f,0.1f);
			}else{
				brakeLight.intensity = Mathf.Lerp(brakeLight.intensity,0f,0.1f);
			}
		}
		// Averages rpm over the driven wheels. With no driven wheels, wheelRPM stays 0.
		if (drivenWheels > 1) wheelRPM /= drivenWheels;
		// motorRPM moves 5% per step toward |wheel rpm × ratio|; 300 wheel rpm in first gear
		// (ratio 9) targets 2700. It is then capped at 5500.
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(wheelRPM * gears[currentGear]);
		if (motorRPM > 5500.0f) motorRPM = 5500.0f;
		// 5500 / 250 = 22 is one past the table, so it is clamped to the last index, 21.
		int index = (int) (motorRPM / efficiencyTableStep);
		if (index >= efficiencyTable.Length) index = efficiencyTable.Length - 1;
		if (index < 0) index = 0;

		// simple torque calculation
		float newTorque = torque * gears[currentGear] * efficiencyTable[index];

		// newTorque is torque × ratio × efficiency and is negative in reverse; first gear at 2000
		// RPM gives 100 × 9 × 1.0 = 900.
		foreach(WheelData data in wheels)
		{
			WheelCollider col = data.col;
			if (data.motor) {
				// A driven wheel faster than the target gets no torque, which is how releasing the
				// throttle stops driving; otherwise torque eases 10% toward newTorque.
				if (Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM))
				{
		 			col.motorTorque = 0.0f;
		 		} else {
		 			float curTorque = col.motorTorque;
		 			col.motorTorque = (curTorque * 0.9f + newTorque * 0.1f);
				}
			}
			// Every wheel gets either full brakeTorque or a drag of 50. Steering is horizontal ×
			// maxSteer, which is zero for the back wheels.
			col.brakeTorque = brake ? brakeTorque : 50.0f;
			col.steerAngle = horizontal * data.maxSteer;
		}
		if (audioSource != null) {
			// Uses the same pitch formula as the wheels, but capped at 10.
			float pitch = Mathf.Clamp(1f + (motorRPM - idleRPM) / (shiftUpRPM - idleRPM) * 2.5f, 1.0f, 10.0f);
			audioSource.pitch = pitch;

			if (!audioSource.isPlaying)
				audioSource.Play();
		}
	}

	/// <summary>
	/// Speed is set here in km/h (m/s × 3.6) and read by FixedUpdate and BuggyGUI, so it stays
	/// unchanged while the car is inactive. The text box is 250 × 40, placed 32 px from the
	/// top-right corner.
	/// </summary>
	public void OnGUI()  {
		GUI.skin = skin;
		if(checkForActive == null || checkForActive.active){
			speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
			string text = "Speed " + speed.ToString("f0") + "Km/H, " + motorRPM.ToString("f0") + "RPM, gear " + currentGear;

			GUILayout.BeginArea(new Rect(Screen.width - 250 - 32, 32, 250, 40), GUI.skin.window);
			GUILayout.Label(text);
			GUILayout.EndArea();
		}
	}

}
