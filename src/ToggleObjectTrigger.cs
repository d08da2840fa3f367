/*
 * Shows the attached renderer only while a collider is inside this trigger; it is hidden from
 * Awake on.
 */
using UnityEngine;

public class ToggleObjectTrigger : MonoBehaviour {
    void Awake()
    {
        this.GetComponent<Renderer>().enabled = false;
    }
    void OnTriggerEnter()
    {
        this.GetComponent<Renderer>().enabled = true;
    }
    void OnTriggerExit()
    {
        this.GetComponent<Renderer>().enabled = false;
    }
}
