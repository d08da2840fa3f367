using UnityEngine;

/// <summary>
/// Holds the selectable cars. The "selectedcar" pref picks one of them.
/// </summary>
public class carselector : MonoBehaviour {

	[System.Serializable]
	public class Cars{
		public GameObject gameCar;//The car driven in the race
		public GameObject dashboard;//The car's dashboard
		public GameObject gameCarCamera;//The car's camera
	}
	public Cars[] menuCars;//List of selectable cars
}
