/*
 * Reveals an object named Bridge while it is inside this trigger, giving it the lit material and
 * disabling its box collider, then hides it and restores the collider on exit.
 */
using UnityEngine;

public class BridgeTrap : MonoBehaviour {

	public Material inLight;
	public Material NoSight;

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.name.Equals("Bridge")) {
			col.gameObject.renderer.enabled = true;
			col.gameObject.renderer.material = inLight;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}
	void OnTriggerExit(Collider col) {
		if (col.gameObject.name.Equals("Bridge")) {
			col.gameObject.renderer.material = NoSight;
			col.gameObject.renderer.enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = true;
		}
	}
}
