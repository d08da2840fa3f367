/*
 * On enable, re-enables every button (UIButton.isEnabled, or SetActive when activedeactive is
 * set). It then disables or hides the button whose index is saved under prefsName, which reads 0
 * when unset. Setting repeat reruns this on the next Update.
 */
using UnityEngine;

public class SelectedButtonInt : MonoBehaviour
{
	public string prefsName;
	public GameObject[] buttons;
	public bool activedeactive;
	[HideInInspector]
	public bool repeat;
	private void OnEnable()
	{
		for(int i = 0; i <= buttons.Length - 1; i++)
		{
			if (!activedeactive)
			{
				buttons[i].GetComponent<UIButton>().isEnabled = true;
			}
			else
			{
				buttons[i].SetActive(true);
			}
		}
		if (!activedeactive)
		{
			buttons[PlayerPrefs.GetInt(prefsName)].GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			buttons[PlayerPrefs.GetInt(prefsName)].SetActive(false);
		}
	}

	private void Update()
	{
		if (repeat)
		{
			OnEnable();
			repeat = false;
		}
	}
}
