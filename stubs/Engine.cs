// Stand-in for the Unity engine's player loop and application services (UnityEngine 4.x): scenes
// registered by a host and loaded by index or name, 60 frames a second with FixedUpdate every 0.02 s
// of scaled time, coroutines, Invoke, Time, Screen, Application, Debug and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Each frame moves scaled time by exactly 1/60 s, unlike Unity, where deltaTime follows
		/// how long the last frame really took.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<Pending> invokes = new List<Pending> ();
		internal static List<Pending> destroys = new List<Pending> ();
		internal static List<Action> nextFrame = new List<Action> ();
		internal static List<Collider2D> colliders = new List<Collider2D> ();
		internal static List<Rigidbody2D> bodies = new List<Rigidbody2D> ();
		internal static bool building;
		static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		static Dictionary<string, int> sceneIndex = new Dictionary<string, int> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static float fixedTime;
		internal static int levelToLoad = -1;
		internal static AsyncOperation loading;
		public static bool quit;

		internal class Pending {
			public Object owner;
			public string method;
			public float time;
		}

		public static void AddScene (int index, string name, Action build) {
			scenes [index] = build;
			sceneIndex [name] = index;
		}
		// For the host: the active objects of the loaded scene.
		public static GameObject[] Active () { return objects.FindAll (o => o.activeInHierarchy).ToArray (); }

		internal static int SceneIndex (string name) { return sceneIndex [name]; }

		// Takes a built object out of the scene: it is then a prefab for Instantiate.
		public static GameObject Prefab (GameObject go) {
			go.prefab = true;
			return go;
		}

		// Destroys the loaded scene and builds the one registered under index; Awake runs once
		// every object of the new scene exists.
		public static void LoadScene (int index) {
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					DestroyNow (go);
			objects.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			colliders.Clear ();
			bodies.Clear ();
			Physics2D.contacts.Clear ();
			Physics2D.ids.Clear ();
			building = true;
			try {
				scenes [index] ();
			} finally {
				building = false;
			}
			Application.loadedLevel = index;
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					go.Wake ();
		}

		// How many FixedUpdate steps the next frame will run.
		public static int FixedStepsNextFrame () {
			return (int)((fixedTime + FrameTime * Time.timeScale + 1e-5f) / Time.fixedDeltaTime);
		}

		public static void Frame () {
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Action a in nextFrame.ToArray ()) {
				nextFrame.Remove (a);
				Call (null, a);
			}
			Starts ();
			fixedTime += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			while (fixedTime + 1e-5f >= Time.fixedDeltaTime) {
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast ("FixedUpdate");
				Physics2D.Step (Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;
			Starts ();
			Broadcast ("Update");
			foreach (Pending p in invokes.ToArray ()) {
				if (p.time > Time.time)
					continue;
				invokes.Remove (p);
				if (p.owner)
					Message ((MonoBehaviour)p.owner, p.method);
			}
			foreach (Coroutine co in coroutines.ToArray ()) {
				if (!coroutines.Contains (co) || !co.owner || !co.owner.gameObject.activeInHierarchy)
					continue;
				if (Time.frameCount >= co.resumeFrame && Time.time >= co.resumeTime)
					co.Step ();
			}
			GUI.drawn.Clear ();
			Broadcast ("OnGUI");
			Input.EndFrame ();
			foreach (Pending p in destroys.ToArray ()) {
				if (p.time > Time.time)
					continue;
				destroys.Remove (p);
				DestroyNow (p.owner);
			}
			if (loading != null) {
				if (loading.progress >= 0.9f) {
					loading.progress = 1f;
					loading.isDone = true;
					levelToLoad = loading.level;
					loading = null;
				} else {
					// Progress rises by 0.3 a frame, unlike Unity's, which follows the real load:
					// it reads 0.3, 0.6 and then 0.9, and the fourth frame marks it done and loads
					// the level at that frame's end.
					loading.progress = Math.Min (0.9f, loading.progress + 0.3f);
				}
			}
			if (levelToLoad >= 0) {
				int level = levelToLoad;
				levelToLoad = -1;
				LoadScene (level);
			}
			// Changed prefs reach the file at the end of each frame, unlike Unity, which writes
			// them on Save or when the application quits.
			PlayerPrefs.Save ();
		}

		static IEnumerable<MonoBehaviour> Behaviours () {
			foreach (GameObject go in objects.ToArray ()) {
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components.ToArray ()) {
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && m.enabled && !m.destroyed && go.activeInHierarchy)
						yield return m;
				}
			}
		}

		static void Starts () {
			foreach (MonoBehaviour m in Behaviours ()) {
				if (m.awoken && !m.started) {
					m.started = true;
					Message (m, "Start");
				}
			}
		}

		static void Broadcast (string method) {
			foreach (MonoBehaviour m in Behaviours ()) {
				if (!m.started)
					continue;
				GUI.owner = m;
				Message (m, method);
			}
		}

		internal static void Message (MonoBehaviour m, string method) {
			MethodInfo mi = Method (m.GetType (), method);
			if (mi != null)
				Call (m, () => mi.Invoke (m, null));
		}

		static MethodInfo Method (Type t, string name) {
			string key = t.FullName + "." + name;
			MethodInfo mi;
			if (!methods.TryGetValue (key, out mi)) {
				mi = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods [key] = mi;
			}
			return mi;
		}

		// An exception in a script is logged and the loop goes on.
		internal static void Call (Behaviour owner, Action a) {
			try {
				a ();
			} catch (Exception e) {
				while (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Debug.Log (e.GetType ().Name + ": " + e.Message + (owner == null ? "" : " (in " + owner.GetType ().Name + ")"));
			}
		}

		internal static void Register (Component c) {
			if (c is Collider2D)
				colliders.Add ((Collider2D)c);
			if (c is Rigidbody2D)
				bodies.Add ((Rigidbody2D)c);
		}

		internal static void Destroy (Object obj, float t) {
			if (obj)
				destroys.Add (new Pending { owner = obj, time = Time.time + t });
		}

		// OnDisable for the enabled scripts of an active object and its children; their coroutines end.
		internal static void Disable (GameObject go) {
			if (!go.activeInHierarchy)
				return;
			foreach (Transform child in go.transform.children.ToArray ())
				Disable (child.gameObject);
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.awoken && m.enabled)
					Message (m, "OnDisable");
				if (m != null)
					coroutines.RemoveAll (co => co.owner == m);
			}
		}

		static void DestroyNow (Object obj) {
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.awoken && m.enabled && c.gameObject.activeInHierarchy)
					Message (m, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			Disable (go);
			foreach (Transform child in go.transform.children.ToArray ())
				DestroyNow (child.gameObject);
			foreach (Component c in go.components) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.awoken)
					Message (m, "OnDestroy");
				c.destroyed = true;
			}
			go.destroyed = true;
			go.transform.SetParent (null);
			objects.Remove (go);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public static class Screen {
		/// <summary>
		/// A fixed 1024 by 768, unlike Unity, which reports the real screen or window size.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
	}

	public sealed class AsyncOperation {
		internal int level;
		public float progress;
		public bool isDone;
	}

	public static class Application {
		public static int loadedLevel;

		// Loads at the end of the frame.
		public static void LoadLevel (int index) { Engine.levelToLoad = index; }
		public static AsyncOperation LoadLevelAsync (int index) {
			Engine.loading = new AsyncOperation { level = index };
			return Engine.loading;
		}
		public static AsyncOperation LoadLevelAsync (string name) { return LoadLevelAsync (Engine.SceneIndex (name)); }
		/// <summary>
		/// Only logs the address and opens nothing, unlike Unity.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL " + url); }
		public static void Quit () {
			Debug.Log ("Application.Quit");
			// Only sets the flag the host's loop reads, unlike Unity, where Quit ends the running
			// player.
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	// Kept in a plain text file beside the running program, one "type key value" line a key.
	public static class PlayerPrefs {
		public static string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> values;
		static bool dirty;

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (path)) {
						foreach (string line in File.ReadAllLines (path)) {
							string[] p = line.Split (new [] { '\t' }, 3);
							if (p.Length < 3)
								continue;
							if (p [0] == "i")
								values [p [1]] = int.Parse (p [2]);
							else if (p [0] == "f")
								values [p [1]] = float.Parse (p [2], System.Globalization.CultureInfo.InvariantCulture);
							else
								values [p [1]] = p [2];
						}
					}
				}
				return values;
			}
		}

		static T Get<T> (string key, T defaultValue) {
			object v;
			return Values.TryGetValue (key, out v) && v is T ? (T)v : defaultValue;
		}
		static void Set (string key, object value) {
			Values [key] = value;
			dirty = true;
		}

		public static int GetInt (string key) { return Get (key, 0); }
		public static float GetFloat (string key) { return Get (key, 0f); }
		public static string GetString (string key) { return Get (key, ""); }
		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetFloat (string key, float value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value); }
		public static void DeleteAll () {
			Values.Clear ();
			dirty = true;
			Save ();
		}

		public static void Save () {
			if (!dirty)
				return;
			dirty = false;
			var lines = new List<string> ();
			foreach (var pair in Values) {
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string text = pair.Value is float ? ((float)pair.Value).ToString ("R", System.Globalization.CultureInfo.InvariantCulture) : pair.Value.ToString ();
				lines.Add (type + "\t" + pair.Key + "\t" + text);
			}
			File.WriteAllLines (path, lines);
		}
	}
}
