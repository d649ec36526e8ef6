/*
 * Builds each level's objects in code and runs the engine loop from text steps on standard input,
 * writing one line of state per step. Main must set Engine.levels and Engine.build before
 * Engine.Load(0), because Load reads the level name and calls build. A step is either "click x y",
 * which runs one frame with that click and no keys held, or a frame count followed by optional
 * keys from w, a, s, d that are held for all of those frames. After each step it writes the level
 * name, a note if the cursor is hidden, the GUI text drawn, and each active object's name,
 * position and animator or renderer state.
 */
using System;
using UnityEngine;

// Does the Unity player's part: builds each level in code and drives frames from steps on standard input.
public class Program {

	/// <summary>
	/// Position is set before the parent, so in the stub's Transform x, y, z become an offset from
	/// the parent, and the child follows it: Light at 0, 0, 0 under the player always sits on the
	/// player.
	/// </summary>
	static GameObject At (string name, float x, float y, float z, GameObject parent = null) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Level 0 gets only the menu; every other level gets the same layout, and level 3 differs only
	/// in its goal script and an extra Egg object.
	/// </summary>
	public static void Build (int level) {
		if (level == 0) {
			new GameObject("Menu").AddComponent<mainMenu>();
			return;
		}
		GameObject camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject player = new GameObject("SightHitBox");
		player.AddComponent<CharacterController>();
		player.AddComponent<Animator>();
		CharController walk = player.AddComponent<CharController>();
		walk.movementSpeed = 5;
		walk.animatorObject = player;
		player.AddComponent<gameGUI>();
		Rigidbody body = player.AddComponent<Rigidbody>();

		GameObject light = At("Light", 0, 0, 0, player);
		Collider sight = light.AddComponent<Collider>();
		sight.isTrigger = true;
		sight.radius = 4;
		light.AddComponent<LightDetector>();
		BridgeTrap trap = light.AddComponent<BridgeTrap>();
		trap.inLight = new Material();
		trap.NoSight = new Material();

		GameObject enemy = At("Enemy", 0, 3, 20);
		enemy.AddComponent<CharacterController>();
		MobBehaviour mob = enemy.AddComponent<MobBehaviour>();
		mob.sightRange = 30;
		mob.moveSpeed = 4;
		mob.monster = At("MonsterCube", 0, 0, 0, enemy);
		mob.monster.AddComponent<Collider>();
		mob.fluffy = At("Fluffy", 0, 0, 0, enemy);
		mob.fluffy.SetActive(false);

		GameObject bridge = At("Bridge", 6, 0, 0);
		bridge.AddComponent<Renderer>().enabled = false;
		bridge.AddComponent<Collider>();
		bridge.AddComponent<BoxCollider>();

		GameObject box = At("Box", 0, 0, 14);
		Collider area = box.AddComponent<Collider>();
		area.isTrigger = true;
		area.radius = 2;
		Follow follow = box.AddComponent<Follow>();
		follow.Box = box.AddComponent<Rigidbody>();
		follow.Char = body;
		follow.speed = 50;

		GameObject goal = At("Goal", 0, 0, 40);
		if (level == 3) {
			goal.AddComponent<LevelComplete3>();
			GameObject egg = new GameObject("Egg");
			egg.tag = "Egg";
			egg.AddComponent<Animator>().enabled = false;
		} else {
			goal.AddComponent<LevelComplete>();
		}
		goal.AddComponent<Animator>().enabled = false;
		goal.AddComponent<Selsanix>().time = 5;
	}

	public static void Main () {
		Engine.levels = new string[] { "Menu", "Level1", "Level2", "Level3" };
		Engine.build = Build;
		Engine.Load(0);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			string[] step = line.Split(' ');
			string keys = step.Length > 1 ? step[1] : "";
			int frames = 1;
			// A click line runs exactly one frame, and Engine.Frame clears the click afterwards,
			// so it counts only once. A malformed number makes int.Parse throw, which ends Main.
			if (step[0] == "click") {
				keys = "";
				GUI.clickX = int.Parse(step[1]);
				GUI.clickY = int.Parse(step[2]);
			} else {
				frames = int.Parse(step[0]);
			}
			// Opposite keys cancel: "ws" gives Vertical 0, and "wd" gives Vertical 1 and
			// Horizontal 1.
			Input.axes["Vertical"] = (keys.Contains("w") ? 1 : 0) - (keys.Contains("s") ? 1 : 0);
			Input.axes["Horizontal"] = (keys.Contains("d") ? 1 : 0) - (keys.Contains("a") ? 1 : 0);
			for (int i = 0; i < frames && !Application.quit; i++) Engine.Frame();

			string shown = Application.loadedLevelName + (Screen.showCursor ? "" : " cursor hidden") + GUI.drawn;
			foreach (GameObject g in GameObject.scene) {
				if (!g.activeSelf) continue;
				Animator animator = g.GetComponent<Animator>();
				shown += " | " + g.name + " " + g.transform.position;
				if (animator != null && animator.enabled) shown += " animating";
				if (g.renderer != null && g.renderer.enabled) shown += " shown";
			}
			Console.WriteLine(shown);
		}
	}
}
