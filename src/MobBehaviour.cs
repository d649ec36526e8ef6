using UnityEngine;

public class MobBehaviour : MonoBehaviour {
	private GameObject player;
	public float 	sightRange;
	public float 	moveSpeed;
	public GameObject monster;
	public GameObject fluffy;

	
	// new behaviour stuff
	private bool _detected;
	private float _timeUntilMonster;

	// Use this for initialization
	void Start () {
		player = GameObject.Find ("SightHitBox");
	}

	// for other classes use on instance
	public Vector3 Position () {
		return transform.position;
	}
	
	public void Detected () {
		// do a raycast to the character to see if the monster can see it
		// if it can't see, don't do anything
		RaycastHit hit;
		Vector3 rayDirection = player.transform.position - transform.position;
		
		// The ray is cast up to sightRange; anything between enemy and player blocks detection.
		Physics.Raycast(transform.position, rayDirection, out hit, sightRange);
		
		if (hit.transform == player.transform) {
			_detected = true;
			_timeUntilMonster = 3.0f;
			
			fluffy.SetActive(true);
			monster.SetActive(false);
		}
	}
	
	public void ToMonster(){
		_detected = false;
	
		fluffy.SetActive (false);
		monster.SetActive(true);
	}

	float Speed() {
		if (_detected) {
			// While detected, the enemy retreats at a quarter speed, e.g. 8 becomes 2.
			return moveSpeed / 4;
		} else {
			return moveSpeed;
		}
	}
	
	void Update () {
		// Touching the player restarts the current level only once the monster form is active, not
		// the fluffy form.
		if (Vector3.Distance (transform.position, player.transform.position) < 1.5f && (monster.activeSelf)) {
			Application.LoadLevel(Application.loadedLevelName);
			
		}
		
		// monster continues in charging state until predefined time has been reached, then switches to monster
		if (_detected && (_timeUntilMonster < 0.0f)) {
			ToMonster ();
		} else {
			_timeUntilMonster -= Time.deltaTime;
		}
		
		// move towards the character if it is in sight; once detected, back away from it at reduced speed
		RaycastHit hit;
		Vector3 rayDirection = player.transform.position - transform.position;

		// The hit is not checked; a miss leaves hit.transform null, so movement stays zero and the
		// enemy stops.
		Physics.Raycast(transform.position, rayDirection, out hit, sightRange);
		
		int movement = 0;
		if (hit.transform == player.transform)  {
			transform.LookAt(player.transform.position);
			if (_detected) {
				transform.Rotate(0, 90, 0);
				movement = -1;
			} else {
				movement = 1;
			}
		}	
		// Move direction is the full vector to the player, so backing away moves straight back
		// while the body faces sideways.
		GetComponent<CharacterController>().Move (rayDirection.normalized * movement * Time.deltaTime * Speed ());
		// Above 0.8 height the enemy is pushed down one unit per frame, with no deltaTime scaling.
		if (transform.position.y > 0.8f) 
		{
			GetComponent<CharacterController>().Move(new Vector3(0,-1,0));
		}
	}
}
