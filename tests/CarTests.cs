using UnityEngine;
using Xunit;

public class CarTests : SceneTest
{
	static BrakeLights Lights(bool nightlight)
	{
		GameObject car = Make("car");
		car.AddComponent<AxisCarController>();
		BrakeLights lights = car.AddComponent<BrakeLights>();
		lights.nightlight = nightlight;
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

	[Theory]
	[InlineData(1, true, true, true)]
	[InlineData(2, false, true, false)]
	[InlineData(3, true, false, false)]
	public void IndicatorsBlinkTheirSideAndGoOff(int status, bool left, bool right, bool warning)
	{
		BrakeLights lights = Lights(false);
		BrakeLights.indicatorStatus = status;
		bool on = false, off = false;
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
		BrakeLights.indicatorStatus = 0;
		Run(1);
		Assert.Equal(0f, lights.FrontLeft.brightness + lights.FrontRight.brightness + lights.BackLeft.brightness + lights.BackRight.brightness);
		Assert.False(lights.LeftIndicator.enabled || lights.RightIndicator.enabled || lights.WarningIndicator.enabled);
	}
}
