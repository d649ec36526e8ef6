using UnityEngine;

public class Selsanix : MonoBehaviour {

	public float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Starts the animator once the level has run longer than time seconds.
		if (Time.timeSinceLevelLoad > time) {
			GetComponent<Animator>().enabled = true;	
		}
	}
}
