/*
 * Moves the character relative to the main camera from raw axis input, runs the walk animator only
 * while input is held, and on start sets per-level easter egg and cursor state.
 */
using UnityEngine;

public class CharController : MonoBehaviour {

	public float movementSpeed;
	public GameObject animatorObject;
	float diagonalDivisor=3.5f;

	// Use this for initialization
	void Start () {
		animatorObject.GetComponent<Animator>().speed = 2;
		
		if (Application.loadedLevel == 3) 
		{
			GameObject.FindGameObjectWithTag("Egg").GetComponent<Animator>().enabled = true;
			Debug.Log("Easter egg is active!");
		}

		if(Application.loadedLevel == 1) 
		{
			Screen.showCursor = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		float x = Input.GetAxisRaw("Horizontal");
		float z = Input.GetAxisRaw("Vertical");

		// Horizontal input counts only above magnitude 0.02, vertical input counts at any nonzero
		// value.
		bool controlled = Mathf.Abs (x) > 0.02f || Mathf.Abs (z) > 0f;
		if (controlled) {
			
			animatorObject.GetComponent<Animator>().enabled = true;
			
			Vector3 _forward = Camera.main.transform.forward;
			Vector3 _right   = Camera.main.transform.right;
			
			Vector3 _wanteddirection = _forward * z + _right * x;
			
			// Flattened so camera pitch never pushes the character up or down.
			_wanteddirection.y = 0f;
			
			// With both axes pressed, x and z shrink 3.5 times, so a component of 1 becomes about
			// 0.29.
			if(Mathf.Abs (x) > 0.02f && Mathf.Abs (z) > 0.02f){
				
				_wanteddirection.x = _wanteddirection.x / diagonalDivisor;
				_wanteddirection.z = _wanteddirection.z / diagonalDivisor;
				
			}
			
			
			GetComponent<CharacterController>().Move (_wanteddirection*Time.deltaTime*movementSpeed);
			
		}else{
			animatorObject.GetComponent<Animator>().enabled = false;
		}
		
	}
}
