using UnityEngine;

/// <summary>
/// Swaps between three detail levels based on the distance set by trafic each frame. A level is
/// reactivated only when the band changes, not every frame.
/// </summary>
public class TrafficLods : MonoBehaviour {

    public GameObject lod0;//Reference to the high detailed car
    public GameObject lod1;//Reference to the medium detailed car
    public GameObject lod2;//Reference to the low detailed car
    public float lod1distance = 50f;//Distance after which it becomes medium detailed
    public float lod2distance = 100f;//Distance after which it becomes low detailed
    private bool lod0showed;//A check to see of the high detailed car was selected or not
    private bool lod1showed;//A check to see of the medium detailed car was selected or not
    private bool lod2showed;//A check to see of the low detailed car was selected or not
    [HideInInspector]
    public float distance;//How far it is from the player car

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Each branch runs once on entering its band, and the showed flags stop repeated SetActive
        // calls. A distance exactly equal to lod1distance or lod2distance matches no branch, so
        // the current level stays.
        if (distance < lod1distance && !lod0showed) {//When close to the car in gameplay lod1 distance is true the high detailed car will be selected

            lod0.SetActive(true);
            lod1.SetActive(false);
            lod2.SetActive(false);

            lod0showed = true;
            lod1showed = false;
            lod2showed = false;
        }
        if (distance > lod1distance && distance < lod2distance && !lod1showed) {//When close to the car in gameplay lod1 distance is false and lod2 is true the medium detailed car will be selected

            lod0.SetActive(false);
            lod1.SetActive(true);
            lod2.SetActive(false);

            lod0showed = false;
            lod1showed = true;
            lod2showed = false;
        }
        if (distance > lod2distance && !lod2showed) {//When close to the car in gameplay lod1 & lod 2 distance are false the low detailed car will be selected

            lod0.SetActive(false);
            lod1.SetActive(false);
            lod2.SetActive(true);

            lod0showed = false;
            lod1showed = false;
            lod2showed = true;
        }
    }
}
