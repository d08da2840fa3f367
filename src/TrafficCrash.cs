using UnityEngine;

/// <summary>
/// Forwards collisions with objects tagged "Car" to the trafic component on a parent object.
/// </summary>
public class TrafficCrash : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnCollisionEnter (Collision collision) {
		if(collision.gameObject.tag=="Car"){//If this traffic car hits any object with a tag Car
			// Requires a trafic component on this object or one of its parents.
			GetComponentInParent<trafic>().Crash();//Crash this traffic car
		}
	}
}
