using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the selectable tracks and applies the per-track prop toggles. It also stores the chosen
/// index in the "track" pref.
/// </summary>
public class tracks : MonoBehaviour {

	[System.Serializable]
	public class Tracks{
		public string name;
		public GameObject trackGO;//The environment
		public GameObject trafficGO;//The traffic of the selected environment
		/// <summary>
		/// Objects in active are switched on and objects in deactive are switched off. Nothing here
		/// switches them back when another track is chosen.
		/// </summary>
		public GameObject[] active;//Any extra objects that should be activated through the Track selector
		public GameObject[] deactive;//Any extra objects that should be deactivated through the Track selector
	}
	int selectedTrack;
	int record;//Not in use
	public Tracks[] track;//List of selectable tracks

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Shows the saved track's extra props again each time this object is enabled.
	/// </summary>
	void OnEnable(){
		selectedTrack = PlayerPrefs.GetInt("track");//Selects the appropriate track
		record = PlayerPrefs.GetInt("highwayracer_record");//not in use
		for(int i = 0;i<=track[selectedTrack].active.Length-1;i++){
			track[selectedTrack].active[i].SetActive(true);//Activates the objects stored in the active array of the selected track - Extra Props
		}
		for(int i = 0;i<=track[selectedTrack].deactive.Length-1;i++){
			track[selectedTrack].deactive[i].SetActive(false);//Deactivates the objects stored in the deactive array of the selected track
		}
	}
	
	/// <summary>
	/// Wraps from the last track to index 0. The new index is saved at once so StartGame reads it.
	/// </summary>
	public void NextTrack(){//Change track to the next element in the array
		if(selectedTrack+1 == track.Length){
			selectedTrack = 0;
		}else{
			selectedTrack = selectedTrack+1;
		}
		for(int i = 0;i<track[selectedTrack].active.Length;i++){
			track[selectedTrack].active[i].SetActive(true);
		}
		for(int i = 0;i<track[selectedTrack].deactive.Length;i++){
			track[selectedTrack].deactive[i].SetActive(false);
		}
		PlayerPrefs.SetInt("track",selectedTrack);
	}
	/// <summary>
	/// Wraps from index 0 to the last track.
	/// </summary>
	public void PrevTrack(){//Change track to the previous element in the array
		if(selectedTrack-1 == -1){
			selectedTrack = track.Length-1;
		}else{
			selectedTrack = selectedTrack-1;
		}
		for(int i = 0;i<track[selectedTrack].active.Length;i++){
			track[selectedTrack].active[i].SetActive(true);
		}
		for(int i = 0;i<track[selectedTrack].deactive.Length;i++){
			track[selectedTrack].deactive[i].SetActive(false);
		}
		PlayerPrefs.SetInt("track",selectedTrack);
	}
}
