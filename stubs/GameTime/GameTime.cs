// Stand-in for the day-time manager: a clock of seconds into a day of dayCycleInMinutes, moved on by
// the frames and wrapped at the end of the day. No sun or sky.
using UnityEngine;

public class GameTime : MonoBehaviour
{
	public float _timeOfDay;//Seconds into the day
	public float dayCycleInMinutes = 1f;

	void Update()
	{
		_timeOfDay = Mathf.Repeat(_timeOfDay + Time.deltaTime, dayCycleInMinutes * 60f);
	}
}
