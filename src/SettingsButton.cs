/*
 * On click, saves value under prefName and sets parent.repeat, so the SelectedButtonInt refreshes
 * its marked button on its next Update.
 */
using UnityEngine;

public class SettingsButton : MonoBehaviour
{
	public SelectedButtonInt parent;

	public string prefName;

	public int value;

	private void Start()
	{
	
	}

	private void Update()
	{
	
	}

	private void OnClick()
	{
		PlayerPrefs.SetInt(prefName, value);
		parent.repeat = true;
	}
}
