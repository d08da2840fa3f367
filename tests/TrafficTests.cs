/*
 * Builds a road with one traffic car, a player off the road and sometimes another car, then steps
 * frames and checks speed, lane keeping, braking, lane changes, crashes and recycling around the
 * player. Speed comes from one frame's change in local z. The car model in use is the single
 * active carprefab entry, whose signal objects show its lights.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests : SceneTest
{
	/// <summary>A traffic car in lane 0 at z 0 on a road, the player off the road at x 10.</summary>
	static trafic Car(float speedmin, float speedmax, out GameObject player)
	{
		GameObject scene = Make("scene");
		player = Make("player", scene, 10, 0, 0);
		Program.Box(player, "Player", new Vector3(0, 0.75f, 0), new Vector3(2, 1.5f, 4));
		GameObject props = Make("props", scene);
		props.SetActive(false);
		props.AddComponent<selectedgamecar>().selectedCar = player;
		trafic car = Program.TrafficCar(Make("road", scene), props, 0, 0);
		car.speedmin = speedmin;
		car.speedmax = speedmax;
		// Turns start off, so only the tests that turn them on see lane changes.
		car.canTurnLeft = car.canTurnRight = false;
		scene.SetActive(true);
		return car;
	}

	static GameObject OtherCar(trafic car, float x, float z)
	{
		GameObject other = Make("other car", car.transform.parent.gameObject, x, 0, z);
		Program.Box(other, "Car", new Vector3(0, 0.75f, 0), new Vector3(2, 1.5f, 4));
		return other;
	}

	static float Speed(trafic car)
	{
		float z = car.transform.localPosition.z;
		Run(1);
		// One frame lasts 0.02 s, so dividing the z change by it gives units per second.
		return (car.transform.localPosition.z - z) / 0.02f;
	}

	static ElementsCar Model(trafic car)
	{
		return car.carprefab.Single(m => m.activeSelf).GetComponent<ElementsCar>();
	}

	[Fact]
	public void DrivesItsLaneAndComesBackAheadOrBehindThePlayer()
	{
		trafic car = Car(10, 20, out GameObject player);
		Run(1);
		Assert.InRange(Speed(car), 10, 20);
		Assert.Equal(0, car.transform.position.x);

		car.speedmin = car.speedmax = 30;
		// Placing the player distanceback plus 51 ahead of the car must make the car reappear
		// distanceforward ahead of the player.
		player.transform.position = new Vector3(10, 0, car.transform.position.z + car.distanceback + 51);
		Run(2);
		// The extra 0.6 is one frame at 30: 30 × 0.02.
		Assert.Equal(player.transform.position.z + car.distanceforward + 0.6f, car.transform.position.z, 1);
		Assert.Equal(30, Speed(car), 1);

		player.transform.position = new Vector3(10, 0, car.transform.position.z - car.distanceforward - 51);
		Run(2);
		Assert.Equal(player.transform.position.z - car.distanceback + 0.6f, car.transform.position.z, 1);
	}

	[Fact]
	public void BrakesWithStopLightsForACarAheadAndSpeedsUpWhenClear()
	{
		trafic car = Car(15, 15, out _);
		GameObject ahead = OtherCar(car, 0, 16);
		Run(50);
		// A car 16 ahead must slow it below 10 within a second and light its stop signals.
		Assert.True(Speed(car) < 10);
		Assert.True(Model(car).stopSignals.activeSelf);

		ahead.SetActive(false);
		Run(150);
		// Three seconds after the obstacle goes, the car is back to 15 with its stop lights off.
		Assert.Equal(15, Speed(car), 1);
		Assert.False(Model(car).stopSignals.activeSelf);
	}

	[Fact]
	public void LaneChangeBlinksThenMovesAcross()
	{
		trafic car = Car(15, 15, out _);
		car.probability = 1;
		car.canTurnLeft = true;
		Run(1);
		GameObject blinker = Model(car).turnSignalLeft;
		int blinks = 0;
		// For 95 frames the blinker toggles at least four times while the car stays at x 0.
		for (int i = 0; i < 95; i++) {
			bool was = blinker.activeSelf;
			Run(1);
			blinks += was != blinker.activeSelf ? 1 : 0;
			Assert.Equal(0, car.transform.localPosition.x);
		}
		Assert.True(blinks >= 4);
		Run(170);
		// Within the next 170 frames it must reach turnLeftX with the blinker off, and stay there.
		Assert.Equal(car.turnLeftX, car.transform.localPosition.x, 1);
		Assert.False(blinker.activeSelf);
		Run(50);
		Assert.False(blinker.activeSelf);
		Assert.Equal(car.turnLeftX, car.transform.localPosition.x, 1);
	}

	[Fact]
	public void LaneChangeGivesUpForACarInTheTargetLane()
	{
		trafic car = Car(5, 5, out _);
		car.probability = 1;
		car.canTurnLeft = true;
		// A car in the target lane 20 ahead must stop the change, so the blinker ends off and the
		// car stays at x 0.
		OtherCar(car, car.turnLeftX, 20);
		Run(110);
		GameObject blinker = Model(car).turnSignalLeft;
		Assert.False(blinker.activeSelf);
		Run(100);
		Assert.Equal(0, car.transform.localPosition.x, 1);
		Assert.False(blinker.activeSelf);
	}

	[Fact]
	public void CrashedCarStopsWithBothBlinkersUntilRecycled()
	{
		trafic car = Car(20, 20, out GameObject player);
		Run(1);
		OtherCar(car, 0, car.transform.localPosition.z + 3);
		Run(1);
		// The hit first slows it to between 17.5 and 19.5. Within 40 frames both blinkers must be
		// lit together, and the car must stop.
		Assert.InRange(Speed(car), 17.5f, 19.5f);
		bool bothBlinking = false;
		for (int i = 0; i < 40; i++) {
			Run(1);
			bothBlinking |= Model(car).turnSignalLeft.activeSelf && Model(car).turnSignalRight.activeSelf;
		}
		Assert.True(bothBlinking);
		Assert.Equal(0, Speed(car));

		// Moving the player far ahead recycles the crashed car, which then drives at 20 again.
		player.transform.position = new Vector3(10, 0, car.transform.position.z + car.distanceback + 51);
		Run(2);
		Assert.Equal(20, Speed(car), 1);
	}

	[Fact]
	public void TriggerShowsItsObjectWhileAnotherBoxIsInside()
	{
		GameObject scene = Make("scene");
		GameObject sign = Make("sign", scene);
		MeshRenderer mesh = sign.AddComponent<MeshRenderer>();
		// The sign is a 4 unit trigger cube. The car box, 4 deep, overlaps it at z 2 but not at z
		// 10.
		Program.Box(sign, "Untagged", new Vector3(), new Vector3(4, 4, 4)).isTrigger = true;
		sign.AddComponent<ToggleObjectTrigger>();
		GameObject car = Make("car", scene, 0, 0, 10);
		Program.Box(car, "Player", new Vector3(), new Vector3(2, 2, 4));
		scene.SetActive(true);
		Assert.False(mesh.enabled);
		car.transform.position = new Vector3(0, 0, 2);
		Run(1);
		Assert.True(mesh.enabled);
		car.transform.position = new Vector3(0, 0, 10);
		Run(1);
		Assert.False(mesh.enabled);
	}

	[Fact]
	public void DetailLevelFollowsTheDistance()
	{
		GameObject model = Make("model");
		TrafficLods lods = model.AddComponent<TrafficLods>();
		lods.lod0 = Make("lod0", model);
		lods.lod1 = Make("lod1", model);
		lods.lod2 = Make("lod2", model);
		model.SetActive(true);
		// Distances 10, 70 and 150 each show exactly one level, and going back to 20 shows lod0
		// again.
		foreach ((float distance, GameObject shown) in new[] { (10f, lods.lod0), (70f, lods.lod1), (150f, lods.lod2), (20f, lods.lod0) }) {
			lods.distance = distance;
			Run(1);
			foreach (GameObject lod in new[] { lods.lod0, lods.lod1, lods.lod2 })
				Assert.Equal(lod == shown, lod.activeSelf);
		}
	}

	[Fact]
	public void RecycledCarComesBackAsAnotherModelWithItsOwnColourAndLights()
	{
		trafic car = Car(15, 15, out GameObject player);
		Run(1);
		ElementsCar first = Model(car);
		// Recycles the car up to 20 times until a different model is active.
		for (int i = 0; i < 20 && Model(car) == first; i++) {
			player.transform.position = new Vector3(10, 0, car.transform.position.z + car.distanceback + 51);
			Run(2);
		}
		ElementsCar next = Model(car);
		Assert.NotSame(first, next);
		Assert.NotEqual(Color.white, next.GetComponent<Renderer>().material.color);

		OtherCar(car, 0, car.transform.localPosition.z + 10);
		car.Crash();
		// After the crash, only the model now in use lights its stop signals and both turn
		// signals; the first model keeps all of them off.
		Run(20);
		Assert.True(next.stopSignals.activeSelf && next.turnSignalLeft.activeSelf && next.turnSignalRight.activeSelf);
		Assert.False(first.stopSignals.activeSelf || first.turnSignalLeft.activeSelf || first.turnSignalRight.activeSelf);
	}
}
