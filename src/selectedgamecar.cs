/*
 * Binds the scene to the car whose index is saved under "selectedcar". OnEnable looks it up in
 * carselector's menuCars, caches its Drivetrain, controller, sound and transform, and can point
 * the back camera at it. Update adds horizontal ground travel to distance, lifts the car back to y
 * = 1 when it falls below −0.6 while airborne, and fades the score labels. LeftScores and
 * RightScores add overtake points to that same distance.
 */
using UnityEngine;

public class selectedgamecar : MonoBehaviour
{
	public GameObject carSelector;
	public GameObject selectedCar;
	public GameObject selectedCarCamera;
	public GameObject backCamera;
	public MobileCarController mobilecarcontroller;
	public SoundController soundController;
	public GameObject distanceNGUIlable;
	public GameObject scoresLeftNGUIlable;
	public GameObject scoresRightNGUIlable;
	public AudioClip[] overtakes;
	private bool leftScore;
	private bool rightScore;
	private AudioSource leftAudio;
	private AudioSource rightAudio;
	public bool distanceOn;
	public Drivetrain drivetrainScript;
	/// <summary>
	/// Static copy of distance, refreshed every Update, readable without a reference to this
	/// component.
	/// </summary>
	public static float distanceGlobal = 0;
	private float currentDistance;
	private Vector3 carPosition;
	private Transform myTransform;
	public float distance;
	private Vector3 newPosition = new Vector3();
	private Vector3 oldPosition = new Vector3();
	private float currentSpeed;
	public float maxPower;
	public float maxTorque;

	/// <summary>
	/// The two AudioSources exist only when distanceOn is set, and LeftScores and RightScores play
	/// through them.
	/// </summary>
	private void Start()
	{
		if (distanceOn)
		{
			leftAudio = gameObject.AddComponent<AudioSource>();
			leftAudio.volume = 0.75f;
			rightAudio = gameObject.AddComponent<AudioSource>();
			rightAudio.volume = 0.75f;
		}
	}

	/// <summary>
	/// OnEnable runs before Start, so the car is resolved before the first Update; the saved index
	/// must fall within menuCars. oldPosition starts equal to newPosition, so travel is measured
	/// from the start point.
	/// </summary>
	private void OnEnable()
	{
		selectedCar = carSelector.GetComponent<carselector>().menuCars[PlayerPrefs.GetInt("selectedcar")].gameCar;
		if (distanceOn)
		{
			backCamera.GetComponent<CarCameraScript>().carGO = selectedCar;
		}
		selectedCarCamera = carSelector.GetComponent<carselector>().menuCars[PlayerPrefs.GetInt("selectedcar")].gameCarCamera;
		drivetrainScript = selectedCar.GetComponent<Drivetrain>();

		maxPower = selectedCar.GetComponent<Drivetrain>().maxPower;

		maxTorque = selectedCar.GetComponent<Drivetrain>().maxTorque;

		mobilecarcontroller = selectedCar.GetComponent<MobileCarController>();

		soundController = selectedCar.GetComponent<SoundController>();

		myTransform = selectedCar.transform;


		// y is zeroed in both samples, so only horizontal movement counts.
		newPosition = myTransform.localPosition;
		newPosition.y = 0;

		oldPosition = newPosition;
	}

	private void Update()
	{
		currentSpeed = drivetrainScript.currentspeed;
		if (distanceOn)
		{
			newPosition = myTransform.localPosition;

			newPosition.y = 0;

			// Distance is measured only on ground; in the air the last measured value is kept.
			if (drivetrainScript.OnGround())
			{
				currentDistance = Vector3.Distance(oldPosition, newPosition);
			}
			else if (myTransform.position.y < -0.6f)
			{
				myTransform.position = new Vector3(myTransform.position.x, 1, myTransform.position.z);
			}

			// oldPosition stays put until the car has moved more than 1 unit, so slow movement is
			// still counted in chunks. At 0.4 per frame, 1.2 is added on the third frame.
			if (currentDistance > 1 && drivetrainScript.OnGround())
			{
				distance += currentDistance;

				oldPosition = newPosition;

				distanceNGUIlable.GetComponent<UILabel>().text = Mathf.Round(distance).ToString();
			}
		}
		// Each label fades toward transparent white at a rate tied to unscaled time, until its
		// alpha reads 0.
		if (leftScore)
		{
			scoresLeftNGUIlable.GetComponent<UILabel>().color = Color.Lerp(scoresLeftNGUIlable.GetComponent<UILabel>().color, new Color(1, 1, 1, 0), Time.unscaledDeltaTime * 5);
			if (scoresLeftNGUIlable.GetComponent<UILabel>().color.a == 0)
			{
				leftScore = false;
			}
		}
		if (rightScore)
		{
			scoresRightNGUIlable.GetComponent<UILabel>().color = Color.Lerp(scoresRightNGUIlable.GetComponent<UILabel>().color, new Color(1, 1, 1, 0), Time.unscaledDeltaTime * 5);
			if (scoresRightNGUIlable.GetComponent<UILabel>().color.a == 0)
			{
				rightScore = false;
			}
		}
		distanceGlobal = distance;
	}

	/// <summary>
	/// Shows the rounded score at full opacity, adds it to distance, restarts the fade and plays a
	/// random clip from overtakes.
	/// </summary>
	public void LeftScores(float score)
	{
		scoresLeftNGUIlable.GetComponent<UILabel>().text = Mathf.Round(score).ToString();

		distance += score;

		scoresLeftNGUIlable.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);

		leftScore = true;

		leftAudio.clip = overtakes[Random.Range(0, overtakes.Length)];

		leftAudio.Play();
	}

	/// <summary>
	/// Same as LeftScores for the right label, with its own AudioSource, so both sides can sound at
	/// once.
	/// </summary>
	public void RightScores(float score)
	{
		scoresRightNGUIlable.GetComponent<UILabel>().text = Mathf.Round(score).ToString();

		distance += score;

		scoresRightNGUIlable.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);

		rightScore = true;

		rightAudio.clip = overtakes[Random.Range(0, overtakes.Length)];

		rightAudio.Play();
	}
}
