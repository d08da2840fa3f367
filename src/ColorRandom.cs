using UnityEngine;

/// <summary>
/// Gives the traffic car's body a random colour when trafic sets action.
/// </summary>
public class ColorRandom : MonoBehaviour {

	public bool action;//Set by trafic when the car appears again

	void Update () {
		if(action){
			GetComponent<Renderer>().material.color = new Color(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f),1f);//New random colour for the body
			action = false;//Only once per appearance
		}
	}
}
