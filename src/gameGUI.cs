/*
 * Counts elapsed play time and draws it in a box as minutes:seconds on every GUI pass.
 */
using UnityEngine;

public class gameGUI : MonoBehaviour {
	private float myTimer = 0.0f;
	private int minutter = 0;
	private int sekunder = 0;
	private string timerMin = "00";
	private string timerSec = "00";
	public GUISkin menuSkin;

	void OnGUI(){
		GUI.skin = menuSkin;
		timerMin = minutter.ToString();
		timerSec = sekunder.ToString();
		GUI.Box(new Rect(0,0,100,50),"Time : "+timerMin+":"+timerSec);
		
	 }
	
	void Update() {
		myTimer += Time.deltaTime;
		sekunder = (int)myTimer;
		
		// At 60 whole seconds, the minute count goes up and the accumulator restarts from zero.
		if (sekunder == 60){
			minutter++;
			sekunder = 0;
			myTimer = 0.0f;
		}
	}
}
