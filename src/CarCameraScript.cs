using UnityEngine;

/// <summary>
/// Keeps the back camera behind and above the player's car, facing it.
/// </summary>
public class CarCameraScript : MonoBehaviour {

	public GameObject carGO;//The car to follow, set by selectedgamecar
	public float distance = 6f;//How far behind the car
	public float height = 2.5f;//How high above the car

	void Update () {
		Transform car = carGO.transform;
		transform.position = car.position - car.forward * distance + Vector3.up * height;//Behind and above the car
		transform.rotation = Quaternion.LookRotation(car.position - transform.position, Vector3.up);//Facing the car
	}
}
