using UnityEngine;

/// <summary>
/// Maps the slider to a traffic count from 3 to 10 and pushes it to every track's CreateTraffic.
/// </summary>
public class TrafficVolumeCustomize : MonoBehaviour {

	public GameObject trackSelector;//Refernece to the TrackSelector
	int trafficVolume;//int value of the traffic volume
	float _trafficVolume;//Float value of the traffic volume

	// Use this for initialization
	void Start () {
		trafficVolume = PlayerPrefs.GetInt("trafficvolume",5);//Gets the saved value from the player preferences or sets it to 5 if no past value was found
		trafficVolume = Mathf.Clamp(trafficVolume,3,10);//Clamps the value between 3 and 10 to avoid glitches and traffic car disapearing from the environment
		_trafficVolume = trafficVolume;//Turns the int value into a float value
		// Inverse of the mapping in TrafficVolumeChange. For example, a count of 5 gives 5/7 -
		// 0.429 ≈ 0.285.
		this.gameObject.GetComponent<UISlider>().value = (_trafficVolume/7f)-0.429f;//Updates the UISlider to match the saves values
		// Called here so the clamped count is saved and applied even if the slider never moves.
		TrafficVolumeChange();//Calls the TrafficVolumeChange function to check for other values changes
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void TrafficVolumeChange(){
		// Slider 0 gives round(3.003) = 3 and slider 1 gives round(10.003) = 10. The 0.429 offset
		// therefore spans the counts 3..10.
		trafficVolume = Mathf.RoundToInt((this.gameObject.GetComponent<UISlider>().value+0.429f)*7f);//Rounds the float UISlider value to the closest int value
		trafficVolume = Mathf.Clamp(trafficVolume,3,10);//Clamps the value once again to avoid glitches
		PlayerPrefs.SetInt("trafficvolume",trafficVolume);//Saves the value so it can be used through out the game
		for(int i=0;i<trackSelector.GetComponent<tracks>().track.Length;i++){//Cycles through the track selector to Get the traffic number of each track to the right one.
			// Every track's trafficGO must have a CreateTraffic component.
			trackSelector.GetComponent<tracks>().track[i].trafficGO.GetComponent<CreateTraffic>().trafficNumber = trafficVolume;
		}
	}
}
