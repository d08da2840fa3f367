/*
 * Drives the buggy scene from Program.BuggyScene through the stub Input and checks its gearbox,
 * steering wheel, brakes and readouts. The automatic may move only one gear a frame and only past
 * shiftUpRPM or shiftDownRPM; page keys shift by hand with a cooldown; the brake and Jump set
 * wheel brake torque and brake light intensity.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuggyTests : SceneTest
{
	[Fact]
	public void AutomaticShiftsUpAboveShiftUpRpmAndDownBelowShiftDownRpm()
	{
		BuggyCar car = Program.BuggyScene();
		Run(1);
		WheelCollider[] wheels = Object.FindObjectsOfType<WheelCollider>();
		Assert.Equal(4, wheels.Length);
		// Each wheel's radius plus suspension must match the car's, since the stub wheel counts as
		// grounded only within that reach of the ground.
		Assert.All(wheels, w => Assert.Equal(car.wheelRadius + car.suspensionDistance, w.radius + w.suspensionDistance));

		Input.SetAxis("Vertical", 1);
		Run(1);
		Assert.Equal(1, car.currentGear);
		for (int i = 0; i < 250; i++) {
			int gear = car.currentGear;
			float rpm = car.motorRPM;
			Run(1);
			Assert.True(car.currentGear == gear || car.currentGear == gear + 1 && rpm > car.shiftUpRPM);
		}
		Assert.True(car.currentGear >= 4);
		Rigidbody body = car.GetComponent<Rigidbody>();
		// The HUD line holds the speed in km/h (m/s times 3.6) and the rpm, both rounded: at 10
		// m/s it reads Speed 36Km/H.
		Assert.Contains(GUI.drawn, d => d.text == "Speed " + (body.velocity.magnitude * 3.6f).ToString("f0") + "Km/H, " + car.motorRPM.ToString("f0") + "RPM, gear " + car.currentGear);
		Assert.All(Object.FindObjectsOfType<ParticleEmitter>(), p => Assert.True(p.emit));
		Assert.Equal(4, Object.FindObjectsOfType<ParticleEmitter>().Length);
		Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.True(a.isPlaying && a.pitch > 1));

		Input.SetAxis("Vertical", 0);
		for (int i = 0; i < 750; i++) {
			int gear = car.currentGear;
			float rpm = car.motorRPM;
			Run(1);
			Assert.True(car.currentGear == gear || car.currentGear == gear - 1 && rpm < car.shiftDownRPM);
		}
		Assert.Equal(1, car.currentGear);
	}

	[Fact]
	public void SteeringTurnsTheSteeringWheelAndKeepsItsTilt()
	{
		BuggyCar car = Program.BuggyScene();
		car.connectAxel.steer_wheel.localRotation = Quaternion.Euler(20, 0, 0);
		Input.SetAxis("Horizontal", 1);
		Run(5);
		// The tilt of 20 about x survives steering; full right steer shows as 360 minus
		// maxSteerAngle about z, so a limit of 30 reads 330.
		Near(new Vector3(20, 0, 360 - car.maxSteerAngle), car.connectAxel.steer_wheel.localEulerAngles, 0.1f);
	}

	[Fact]
	public void PageKeysShiftByHandAfterTheCooldown()
	{
		BuggyCar car = Program.BuggyScene();
		Run(1);
		Input.PressKey("page up");
		Run(1);
		Assert.Equal(1, car.currentGear);
		Input.PressKey("page up");
		// A second page up straight after a shift is ignored; after 50 frames page up shifts
		// again, and a page down one frame later does not take effect at once.
		Run(1);
		Assert.Equal(1, car.currentGear);
		Run(50);
		Input.PressKey("page up");
		Run(1);
		Input.PressKey("page down");
		Run(1);
		Assert.Equal(2, car.currentGear);
		Run(50);
		Assert.Equal(1, car.currentGear);
		Run(5);
		Input.PressKey("page down");
		Run(1);
		Assert.Equal(0, car.currentGear);
	}

	[Fact]
	public void BrakeHoldsTheWheelsAndLightsTheBrakeLight()
	{
		BuggyCar car = Program.BuggyScene();
		Input.SetAxis("Vertical", 1);
		Run(100);
		Input.SetAxis("Vertical", -1);
		Run(5);
		Assert.All(Object.FindObjectsOfType<WheelCollider>(), w => Assert.Equal(car.brakeTorque, w.brakeTorque));
		Assert.True(car.brakeLights[0].intensity > 2);

		Input.SetAxis("Vertical", 0);
		// Jump must bring the speed to exactly 0 within 50 frames, which the stub wheel allows
		// because its brake clamps speed at zero rather than past it.
		Input.SetButton("Jump", true);
		Run(50);
		Assert.Equal(0, car.GetComponent<Rigidbody>().velocity.magnitude);
		Assert.True(car.brakeLights[0].intensity > 7);
		Input.SetButton("Jump", false);
		Run(50);
		Assert.All(Object.FindObjectsOfType<WheelCollider>(), w => Assert.Equal(50, w.brakeTorque));
		Assert.True(car.brakeLights[0].intensity < 0.1f);
	}
}
