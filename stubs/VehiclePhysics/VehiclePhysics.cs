// Stand-in for the vehicle physics package: the settings the game switches, the speed it reads and a
// ground check. It does not drive the car: the car's Rigidbody moves by its velocity.
using UnityEngine;

public class CarController : MonoBehaviour
{
	public bool ABS;
	public bool ESP;
	public bool TCS;

	public bool brakeKey
	{
		get { return Input.GetAxis("Vertical") < 0; }
	}
}

public class AxisCarController : CarController
{
}

public class MobileCarController : CarController
{
	public bool touchControl;
	public bool smoothInput;
}

public class Drivetrain : MonoBehaviour
{
	public enum Transmissions { RWD, FWD, AWD }

	public bool automatic = true;
	public Transmissions transmission;
	public float maxPower;
	public float maxTorque;
	public float currentspeed;//km/h

	void FixedUpdate()
	{
		currentspeed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
	}

	/// <summary>A short ray down from the car meets a collider.</summary>
	public bool OnGround()
	{
		RaycastHit hit;
		return Physics.Raycast(transform.position, -Vector3.up, out hit, 1f);
	}
}

public class DashBoard : MonoBehaviour
{
	public enum SpeedoMeterType { RigidBody, Wheel }

	public SpeedoMeterType speedoMeterType;
	public bool RPMsmooth;
}

public class CarDynamics : MonoBehaviour
{
	public enum Controller { axis, mobile }

	public Controller controller;
}

public class Arcader : MonoBehaviour
{
}

public class SoundController : MonoBehaviour
{
}
