using UnityEngine;

/// <summary>
/// The parts of one traffic car model that trafic switches and checks.
/// </summary>
public class ElementsCar : MonoBehaviour {

	public GameObject stopSignals;//The stop lights
	public GameObject turnSignalLeft;//The left indicator lights
	public GameObject turnSignalRight;//The right indicator lights
	public GameObject collider;//The box collider of the car
}
