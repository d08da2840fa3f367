using UnityEngine;

/// <summary>
/// Drives the time-of-day slider and its label. The slider covers 0..1, which is stored as 0..900
/// in the "gametime" pref.
/// </summary>
public class TrackTimeCustomize : MonoBehaviour {

	public GameObject gameTime;//Refernece to the Fast Game Time Manager
	public GameObject timeLable;//Reference to the time lable in the To Track FXs Customise window
	float _dayCycleInSeconds;//Length of a full day cycle in seconds
	private float _timeOfDay;
	private const float Second = 1f;
    private const float Minute = 60f;
    private const float Hour = 3600f;
    private const float Day = 86400f;
	private string oclockstring;
	private float dayCycleInMinutes = 1f; // One hour is one minute by default, hand set it if you desire
	float oclock;
	float oclockhours;
	float oclockminutes;
	
	// Use this for initialization
	void Start () {
		// Sets the shared GameTime clock before the label is built from it, so the two cannot
		// disagree.
		gameTime.GetComponent<GameTime>()._timeOfDay = PlayerPrefs.GetFloat("gametime",450f);//Returns the saved time value and sets the timer to it
		_timeOfDay = gameTime.GetComponent<GameTime>()._timeOfDay;
		dayCycleInMinutes = gameTime.GetComponent<GameTime>().dayCycleInMinutes;
		_dayCycleInSeconds = dayCycleInMinutes * Minute;
		// Converts seconds into the cycle to hours. For example, halfway through the cycle gives
		// 12.
		oclock = (_timeOfDay/_dayCycleInSeconds)*24f;//Dividing the time returned from the game by the day cycle in seconds
		oclockhours = Mathf.Floor(oclock);//Finds the hour in the text format
		// Dividing by 100 and then multiplying by 100 gives floor(fraction * 60). For example,
		// 12.5 hours gives 30 minutes.
		oclockminutes = (oclock-oclockhours)*Minute/100f;//Finds the minute in the text formate
		oclockminutes = Mathf.Floor(oclockminutes*100f);
		// Pads the hours and the minutes to two digits each, for example "09:05".
		if(oclockhours<10f && oclockminutes<10f){
		oclockstring = "0"+oclockhours+":0"+oclockminutes;//Checks the proper formate for the time lable
		}else if(oclockhours<10f && oclockminutes>=10f){
			oclockstring = "0"+oclockhours+":"+oclockminutes;
		}else if(oclockhours>=10f && oclockminutes<10f){
			oclockstring = oclockhours+":0"+oclockminutes;
		}else{
			oclockstring = oclockhours+":"+oclockminutes;
		}
		timeLable.GetComponent<UILabel>().text = oclockstring;//Sets the lable to the proper formate
		// The inverse of the *900 in TimeChange. The default 450 puts the slider at 0.5.
		this.gameObject.GetComponent<UISlider>().value = _timeOfDay/900f;//Sets the slider to match the saved time value
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The slider value is saved first and then read back. GameTime and the label therefore always
	/// show the stored value.
	/// </summary>
	public void TimeChange(){//When changed, calculates the time and lable's formate the same way as in the start script (just read above)
		PlayerPrefs.SetFloat("gametime",this.gameObject.GetComponent<UISlider>().value*900f);
		gameTime.GetComponent<GameTime>()._timeOfDay = PlayerPrefs.GetFloat("gametime",450f);
		_timeOfDay = gameTime.GetComponent<GameTime>()._timeOfDay;
		dayCycleInMinutes = gameTime.GetComponent<GameTime>().dayCycleInMinutes;
		_dayCycleInSeconds = dayCycleInMinutes * Minute;
		oclock = (_timeOfDay/_dayCycleInSeconds)*24f;
		oclockhours = Mathf.Floor(oclock);
		oclockminutes = (oclock-oclockhours)*Minute/100f;
		oclockminutes = Mathf.Floor(oclockminutes*100f);
		if(oclockhours<10f && oclockminutes<10f){
		oclockstring = "0"+oclockhours+":0"+oclockminutes;
		}else if(oclockhours<10f && oclockminutes>=10f){
			oclockstring = "0"+oclockhours+":"+oclockminutes;
		}else if(oclockhours>=10f && oclockminutes<10f){
			oclockstring = oclockhours+":0"+oclockminutes;
		}else{
			oclockstring = oclockhours+":"+oclockminutes;
		}
		timeLable.GetComponent<UILabel>().text = oclockstring;
	}
}
