/*
 * When MonsterCube enters the trigger, Box is placed one speed-scaled step from here toward Char.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	public Rigidbody Char;
	public Rigidbody Box;
	public float speed;
	 void OnTriggerEnter(Collider col) {
		if (col.gameObject.name.Equals("MonsterCube")) {
			Box.position = Vector3.MoveTowards(transform.position, Char.position, speed * Time.deltaTime);
		}
	}
}
