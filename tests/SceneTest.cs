/*
 * Gives every test a fresh engine, empty PlayerPrefs, a fixed random seed and non-editor mode,
 * plus helpers that step 0.02 s frames and build objects.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds its own scene on an empty engine, with no saved settings.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		// Seed 1 makes the random choices repeat from run to run.
		Random.InitState(1);
		Application.isEditor = false;
	}

	protected static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame(0.02f);
	}

	protected static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		return Program.Make(name, parent, x, y, z);
	}

	protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
	{
		Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + ", got " + actual);
	}
}
