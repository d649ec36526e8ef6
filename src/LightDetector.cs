/*
 * An Enemy entering this trigger gets Detected, which checks sight to SightHitBox.
 */
using UnityEngine;

public class LightDetector : MonoBehaviour {
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.name.Equals("Enemy")) {
			col.gameObject.GetComponent<MobBehaviour>().Detected();
		}
	}
}
