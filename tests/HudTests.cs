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
		Near(-Vector3.up, shadow.transform.forward);
		Near(car.transform.forward, shadow.transform.up);
	}
}
