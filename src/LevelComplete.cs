/*
 * Loads the next build index once SightHitBox comes within 10 units.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	void Update () {
		if (Vector3.Distance(transform.position, GameObject.Find("SightHitBox").transform.position) < 10.0f) 
		{
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
}
