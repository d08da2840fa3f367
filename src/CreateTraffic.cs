using UnityEngine;

/// <summary>
/// Sits on a track's traffic object and lets only trafficNumber of its traffic cars drive.
/// </summary>
public class CreateTraffic : MonoBehaviour {

	public int trafficNumber;//How many traffic cars drive, set by TrafficVolumeCustomize
	public GameObject[] trafficCars;//The pool of traffic cars of this track

	void OnEnable () {
		for(int i = 0;i<trafficCars.Length;i++){
			trafficCars[i].SetActive(i < trafficNumber);//Activates the first trafficNumber cars and deactivates the rest
		}
	}
}
