/*
 * Destroys its own object at start unless the saved "track" value is 1.
 */
using UnityEngine;

public class SnowEnable : MonoBehaviour
{
	private void Start()
	{
		if (PlayerPrefs.GetInt("track") != 1)
			Destroy(gameObject);
	}

	private void Update()
	{
	
	}
}
