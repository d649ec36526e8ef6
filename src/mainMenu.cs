/*
 * Draws a main menu with a New game button that loads Level1 and a Quit button directly beneath
 * it.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {
	public GUISkin menuSkin;
	/// <summary>
	/// These are integer divisions of the screen size, so a width of 1920 gives x = 960 + 192 =
	/// 1152.
	/// </summary>
	private float screenX = Screen.width/2 + Screen.width/10;
	private float screenY = Screen.height/8 + Screen.height/4;
	private float buttonWidth = Screen.width/4;
	private float buttonHeight = Screen.height/6;
	
	void OnGUI () {
		GUI.skin = menuSkin;
		if (GUI.Button (new Rect (screenX, screenY, buttonWidth, buttonHeight), "New game")){
			Debug.Log ("New game");
			Application.LoadLevel("Level1");
		}
		
		if (GUI.Button (new Rect (screenX, screenY + buttonHeight, buttonWidth, buttonHeight), "Quit")){
			Debug.Log ("want to quit?");
			Application.Quit ();
		}
	}
}
