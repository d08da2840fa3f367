/*
 * Drives the brake light material and flares, and blinks the indicator flares and renderers, once
 * per physics step. The brake intensity ramps toward its maximum while the car's brake key is
 * held, and falls back to a floor otherwise. The material and flares are written only when a value
 * changed. The shared static indicatorStatus chooses which side blinks, while a timer flips a 0/2
 * blink value.
 */
using UnityEngine;

// handles rear lights, driving the emissive brake light material and flares,
// and blinking the turn and warning indicators
public class BrakeLights : MonoBehaviour
{
	/// <summary>
	/// Filled in Awake from the same GameObject; FixedUpdate reads its brakeKey every step, so that
	/// component must be present.
	/// </summary>
	[HideInInspector]
	public CarController carController;
	public Material brakeLights;
	public float maxIntensity = 2f;
	public float flareMultiplier = 1f;
	/// <summary>
	/// Every entry is used without a null check, in both Awake and FixedUpdate.
	/// </summary>
	public LensFlare[] brakeFlares;

	public LensFlare FrontLeft;
	public LensFlare FrontRight;
	public LensFlare BackLeft;
	public LensFlare BackRight;

	public MeshRenderer LeftIndicator;
	public MeshRenderer RightIndicator;
	public MeshRenderer WarningIndicator;


	/// <summary>
	/// Static, so one value is shared by every instance: 0 off, 1 all four blink, 2 right side, 3
	/// left side; any other value leaves the lights as they were.
	/// </summary>
	public static int indicatorStatus = 0;
	int lastIndicatorStatus = 0;

	float indicatorLastTime = 0f;

	/// <summary>
	/// Flips between 0 and 2 and is used directly as flare brightness; indicatorBoolValue mirrors
	/// it for the indicator renderers.
	/// </summary>
	float indicatorValue = 0f;
	bool indicatorBoolValue = false;

	float lastIndicatorValue = 0f;

	public bool nightlight = false;
	

	/// <summary>
	/// Recomputed each step, so changing nightlight at runtime moves the floor: half of
	/// maxIntensity, or 0.
	/// </summary>
	float minValue = 0f;

			


	void Awake ()
	{
		carController = transform.GetComponent<CarController> ();



		if(nightlight)
		{
			intensityValue = maxIntensity/2f;
		}
		else
		{
			intensityValue = 0f;
		}

		// At startup the flares get the raw intensity, without flareMultiplier, until the first
		// change in FixedUpdate.
		for (int i = 0; i < brakeFlares.Length; i++) {
			brakeFlares [i].brightness = intensityValue;
		}

	


	}

	float intensityValue = 0f;
	/// <summary>
	/// Starts at 0, so with nightlight on the first step sees a change and writes the material.
	/// </summary>
	float lastintensityValue = 0f;

    void FixedUpdate()
    {

		if(nightlight)
		{
			minValue = maxIntensity/2f;
		}
		else
		{
			minValue = 0f;
		}


		// activate lights only while the brake key is pressed
		if (carController.brakeKey)
		{
			// if intensity is below max, increase intensity
			if (intensityValue < maxIntensity)
			{
				// Inside FixedUpdate, deltaTime is the fixed step; dividing by 0.05 gives 20 units
				// per second, so a 0.02 s step adds 0.4 and 0 reaches 2 in five steps.
				intensityValue += (Time.deltaTime / 0.05f);
			}
		}
		else
		{
			// if intensity is above min, decrease intensity
			if (intensityValue > minValue)
			{
				intensityValue -= (Time.deltaTime / 0.05f);

			}
		}
		
		// clamp intensity between minValue and maxIntensity
		intensityValue = Mathf.Clamp(intensityValue, minValue, maxIntensity);

		// Skips the material and flare writes while the intensity stays pinned at either clamp
		// bound.
		if (intensityValue != lastintensityValue) {
			// the material's intensity controls how emissive it is
			brakeLights.SetFloat ("_Intensity", intensityValue);
			for (int i = 0; i < brakeFlares.Length; i++) {
				brakeFlares [i].brightness = intensityValue * flareMultiplier;
			}

			lastintensityValue = intensityValue;
		}

		if (Time.time > indicatorLastTime + 0.21f) {
						
			if (indicatorValue == 2f) {
					indicatorValue = 0f;
					indicatorBoolValue = false;
			} else {
					indicatorValue = 2f;
					indicatorBoolValue = true;
			}
			// The timer is pushed 0.21 s ahead and the check adds another 0.21 s, so each phase
			// lasts about 0.42 s: after a flip at t=1.0, the next comes once t passes 1.42.
			indicatorLastTime = Time.time + 0.21f;
		}

	
		// Lights are rewritten only when the status or the blink phase changes.
		if (lastIndicatorStatus != indicatorStatus || indicatorValue != lastIndicatorValue) {
						// Status: off
						if (indicatorStatus == 0) {
				
								// The null checks let any flare or renderer be left unassigned.
								if (FrontLeft) {
										FrontLeft.brightness = 0f;
								}
								if (FrontRight) {
										FrontRight.brightness = 0f;
								}
								if (BackLeft) {
										BackLeft.brightness = 0f;
								}
								if (BackRight) {
										BackRight.brightness = 0f;
								}

				
								if (LeftIndicator) {
										LeftIndicator.enabled = false;
								}
								if (RightIndicator) {
										RightIndicator.enabled = false;
								}
								if (WarningIndicator) {
										WarningIndicator.enabled = false;
								}
						}

						// Status: warning blink
						else if (indicatorStatus == 1) {
				
								if (FrontLeft) {
										FrontLeft.brightness = indicatorValue;
								}
								if (FrontRight) {
										FrontRight.brightness = indicatorValue;
								}
								if (BackLeft) {
										BackLeft.brightness = indicatorValue;
								}
								if (BackRight) {
										BackRight.brightness = indicatorValue;
								}
				
				
				
								if (LeftIndicator) {
										LeftIndicator.enabled = indicatorBoolValue;
								}
								if (RightIndicator) {
										RightIndicator.enabled = indicatorBoolValue;
								}
								if (WarningIndicator) {
										WarningIndicator.enabled = indicatorBoolValue;
								}

						} else if (indicatorStatus == 2) {
				
								// Only the right-hand flares and right indicator blink; the left
								// ones are forced off.
								if (FrontLeft) {
										FrontLeft.brightness = 0f;
								}
								if (FrontRight) {
										FrontRight.brightness = indicatorValue;
								}
								if (BackLeft) {
										BackLeft.brightness = 0f;
								}
								if (BackRight) {
										BackRight.brightness = indicatorValue;
								}

				
								if (LeftIndicator) {
										LeftIndicator.enabled = false;
								}
								if (RightIndicator) {
										RightIndicator.enabled = indicatorBoolValue;
								}
								if (WarningIndicator) {
										WarningIndicator.enabled = false;
								}


						} else if (indicatorStatus == 3) {
				
								// Mirror of status 2: only the left-hand flares and left indicator
								// blink.
								if (FrontLeft) {
										FrontLeft.brightness = indicatorValue;
								}
								if (FrontRight) {
										FrontRight.brightness = 0f;
								}
								if (BackLeft) {
										BackLeft.brightness = indicatorValue;
								}
								if (BackRight) {
										BackRight.brightness = 0f;
								}
				
								if (LeftIndicator) {
										LeftIndicator.enabled = indicatorBoolValue;
								}
								if (RightIndicator) {
										RightIndicator.enabled = false;
								}
								if (WarningIndicator) {
										WarningIndicator.enabled = false;
								}


						}





			// Stored so the next step can detect a change.
			lastIndicatorStatus = indicatorStatus;
			lastIndicatorValue = indicatorValue;
		}
	}
}
