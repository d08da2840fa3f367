using UnityEngine;
using Xunit;

public class TrafficTests : SceneTest
{
	[Fact]
	public void DetailLevelFollowsTheDistance()
	{
		GameObject model = Make("model");
		TrafficLods lods = model.AddComponent<TrafficLods>();
		lods.lod0 = Make("lod0", model);
		lods.lod1 = Make("lod1", model);
		lods.lod2 = Make("lod2", model);
		model.SetActive(true);
		foreach ((float distance, GameObject shown) in new[] { (10f, lods.lod0), (70f, lods.lod1), (150f, lods.lod2), (20f, lods.lod0) }) {
			lods.distance = distance;
			Run(1);
			foreach (GameObject lod in new[] { lods.lod0, lods.lod1, lods.lod2 })
				Assert.Equal(lod == shown, lod.activeSelf);
		}
	}
}
