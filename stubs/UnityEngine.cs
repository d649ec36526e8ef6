// A plain stand-in for the Unity engine: only the members that src/ calls, and a small player loop (Engine).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

		public static float Distance (Vector3 a, Vector3 b) { return (b - a).magnitude; }

		public static Vector3 MoveTowards (Vector3 from, Vector3 to, float step) {
			float d = Distance(from, to);
			return d <= step ? to : from + (to - from) * (step / d);
		}

		public override string ToString () {
			return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public class Material {}
	public class GUISkin {}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 s per frame here, unlike Unity, where it is measured for each frame; so 50
		/// frames are exactly one second of game time.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float timeSinceLevelLoad;
	}

	public static class Screen {
		public static int width = 800, height = 600;
		public static bool showCursor = true;
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxisRaw (string axis) { return axes[axis]; }
	}

	public class Transform {
		public Transform parent;
		public Vector3 localPosition;
		public float yaw;

		/// <summary>
		/// A child's position adds only the parent's position and ignores the parent's rotation and
		/// scale, unlike Unity, which applies both.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 forward { get { return Turned(0); } }
		public Vector3 right { get { return Turned(90); } }

		Vector3 Turned (float by) {
			double r = (yaw + by) * Math.PI / 180;
			return new Vector3((float)Math.Sin(r), 0, (float)Math.Cos(r));
		}

		public void LookAt (Vector3 point) {
			Vector3 d = point - position;
			yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
		}

		/// <summary>
		/// Only the y angle is used and x and z are ignored, unlike Unity, which turns about all
		/// three axes.
		/// </summary>
		public void Rotate (float x, float y, float z) { yaw += y; }
	}

	public class Component {
		public GameObject gameObject;
		public bool enabled = true;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Animator : Component {
		public float speed = 1;
	}

	public class Renderer : Component {
		public Material material;
	}

	// Colliders are spheres around their transform's position.
	public class Collider : Component {
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider {}

	public class CharacterController : Collider {
		public void Move (Vector3 motion) { transform.position += motion; }
	}

	public class Rigidbody : Component {
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
	}

	public class Camera : Component {
		/// <summary>
		/// With no active object tagged MainCamera this throws a NullReferenceException, unlike
		/// Unity, where Camera.main returns null.
		/// </summary>
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); } }
	}

	public class GameObject {
		public static List<GameObject> scene = new List<GameObject>();
		public string name, tag;
		public Transform transform = new Transform();
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// Only this object's flag changes: its children stay active and keep getting messages,
		/// unlike Unity, where deactivating a parent also deactivates its children.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find (string name) { return scene.FirstOrDefault(g => g.activeSelf && g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return scene.FirstOrDefault(g => g.activeSelf && g.tag == tag); }
	}

	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			// Trigger colliders are never hit here, unlike Unity, where raycasts hit triggers by
			// default.
			foreach (Collider c in Engine.All<Collider>()) {
				Vector3 v = c.transform.position - origin;
				float along = v.x * d.x + v.y * d.y + v.z * d.z;
				float off = c.radius * c.radius - v.magnitude * v.magnitude + along * along;
				// A collider that the ray starts inside is passed over.
				if (c.isTrigger || v.magnitude < c.radius || along < 0 || off < 0) continue;
				float at = along - (float)Math.Sqrt(off);
				if (at <= maxDistance) {
					maxDistance = at;
					hit.transform = c.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool quit;
		internal static int pending = -1;

		public static void LoadLevel (int level) { pending = level; }
		public static void LoadLevel (string name) { pending = Array.IndexOf(Engine.levels, name); }
		public static void Quit () { quit = true; }
	}

	public static class GUI {
		public static GUISkin skin;
		public static string drawn = "";
		public static float clickX = -1, clickY = -1;

		public static void Box (Rect r, string text) { drawn += " | " + text; }

		public static bool Button (Rect r, string text) {
			drawn += " | [" + text + "] at " + r.x + " " + r.y;
			return clickX >= r.x && clickX < r.x + r.width && clickY >= r.y && clickY < r.y + r.height;
		}
	}

	// The player loop that the host drives.
	public static class Engine {
		public static string[] levels;
		public static Action<int> build;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static void Load (int level) {
			GameObject.scene.Clear();
			Application.pending = -1;
			Application.loadedLevel = level;
			Application.loadedLevelName = levels[level];
			Time.timeSinceLevelLoad = 0;
			build(level);
		}

		// The enabled components of active objects.
		internal static List<T> All<T> () where T : Component {
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).Where(c => c.enabled).ToList();
		}

		static void Send (Component c, string message, params object[] args) {
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, args);
		}

		// Pairs are held both ways round, so each object hears of the other.
		static void Tell (Tuple<Collider, Collider> pair, string message) {
			foreach (MonoBehaviour b in pair.Item1.gameObject.components.OfType<MonoBehaviour>()) Send(b, message, pair.Item2);
		}

		public static void Frame () {
			foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			List<Collider> on = All<Collider>();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Collider a in on) foreach (Collider b in on) {
				if (a != b && (a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius) now.Add(Tuple.Create(a, b));
			}
			foreach (Tuple<Collider, Collider> pair in now.Except(touching)) Tell(pair, "OnTriggerEnter");
			// A pair that ends because a collider was switched off ends with no message.
			foreach (Tuple<Collider, Collider> pair in touching.Except(now)) {
				if (on.Contains(pair.Item1) && on.Contains(pair.Item2)) Tell(pair, "OnTriggerExit");
			}
			touching = now;
			foreach (MonoBehaviour b in All<MonoBehaviour>()) Send(b, "Update");
			GUI.drawn = "";
			foreach (MonoBehaviour b in All<MonoBehaviour>()) Send(b, "OnGUI");
			GUI.clickX = GUI.clickY = -1;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (Application.pending >= 0) Load(Application.pending);
		}
	}
}
