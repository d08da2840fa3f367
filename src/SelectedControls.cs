/*
 * Hides transmission when the saved "controls" value is 1 and shows it for any other value,
 * including unset.
 */
using UnityEngine;

public class SelectedControls : MonoBehaviour
{
	public GameObject transmission;

	private void Start()
	{
		if (PlayerPrefs.GetInt("controls") == 1)
		{
			transmission.SetActive(false);
		}
		else
		{
			transmission.SetActive(true);
		}
	}

	private void Update()
	{
	
	}
}
