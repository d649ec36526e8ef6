/*
 * Within 10 units of SightHitBox, loads the level two indices back, for example 3 to 1.
 */
using UnityEngine;

public class LevelComplete3 : MonoBehaviour {

	void Update () {
		if (Vector3.Distance(transform.position, GameObject.Find("SightHitBox").transform.position) < 10.0f) 
		{
			Application.LoadLevel(Application.loadedLevel - 2);
		}
	}
}
