// Stand-in for the Unity engine's object model (UnityEngine 4.x): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform. The player loop that calls the scripts is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and is false, as in the engine.
		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }
		public static bool operator == (Object a, Object b) {
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Only a GameObject can be cloned here, because the cast throws for anything else; the
		/// engine also clones a single component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<object, object> ();
			GameObject clone = ((GameObject)original).CloneTree (map);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields ((Component)pair.Key, (Component)pair.Value, map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.name = original.name + "(Clone)";
			clone.Wake ();
			return clone;
		}

		// Every field, the scripts' own and the stand-in's, is copied; references into the cloned
		// hierarchy are pointed at the clone.
		static void CopyFields (Component from, Component to, Dictionary<object, object> map) {
			for (Type t = from.GetType (); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined (typeof(NonSerializedAttribute), false))
						continue;
					object v = f.GetValue (from);
					object mapped;
					if (v != null && map.TryGetValue (v, out mapped))
						v = mapped;
					f.SetValue (to, v);
				}
			}
		}

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { Engine.Destroy (obj, t); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		[NonSerialized] internal bool activeSelf = true;
		[NonSerialized] internal List<Component> components = new List<Component> ();
		[NonSerialized] internal bool prefab;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (value == activeSelf)
				return;
			if (!value)
				Engine.Disable (this);
			activeSelf = value;
			if (value)
				Wake ();
		}

		// Awake and OnEnable for what has just become active, unless a scene is being built.
		internal void Wake () {
			if (Engine.building || !activeInHierarchy)
				return;
			foreach (Component c in components.ToArray ()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null)
					m.Wake ();
			}
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Wake ();
		}

		internal GameObject CloneTree (Dictionary<object, object> map) {
			// Child rotations are not copied, only local position and scale, whereas the engine
			// clones the whole transform.
			var go = new GameObject (name) { tag = tag, layer = layer, activeSelf = activeSelf };
			map [this] = go;
			map [transform] = go.transform;
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform)
					continue;
				var n = (Component)Activator.CreateInstance (c.GetType (), true);
				map [c] = n;
				go.Attach (n);
			}
			foreach (Transform child in transform.children) {
				GameObject cc = child.gameObject.CloneTree (map);
				cc.transform.SetParent (go.transform);
				cc.transform.localPosition = child.localPosition;
			}
			return go;
		}

		void Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			Engine.Register (c);
		}

		public Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type, true);
			Attach (c);
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && !Engine.building && activeInHierarchy)
				m.Wake ();
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component GetComponent (Type type) { return components.Find (c => type.IsInstanceOfType (c) && !c.destroyed); }
		public Component GetComponent (string type) { return components.Find (c => c.GetType ().Name == type && !c.destroyed); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }
		public T[] GetComponents<T> () where T : Component {
			return components.FindAll (c => c is T && !c.destroyed).ConvertAll (c => (T)c).ToArray ();
		}
		public T[] GetComponentsInChildren<T> () where T : Component {
			var list = new List<T> (GetComponents<T> ());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeInHierarchy)
					list.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			return list.ToArray ();
		}

		/// <summary>
		/// A missing receiver is ignored silently, whereas the engine by default logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					Engine.Call (c as Behaviour, () => m.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { value }));
			}
		}

		/// <summary>
		/// Only whole names match; the engine also follows slash-separated paths.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		[NonSerialized] public GameObject gameObject;
		public Transform transform { get { return gameObject == null ? null : gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () where T : Component { return gameObject.GetComponents<T> (); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled)
					return;
				isEnabled = value;
				MonoBehaviour m = this as MonoBehaviour;
				if (m != null && m.awoken && gameObject.activeInHierarchy)
					Engine.Message (m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;

		internal void Wake () {
			if (awoken)
				return;
			awoken = true;
			Engine.Message (this, "Awake");
			if (enabled)
				Engine.Message (this, "OnEnable");
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			var co = new Coroutine (this, routine);
			Engine.coroutines.Add (co);
			co.Step ();
			return co;
		}
		// Stops this script's coroutines made by the iterator method of that name.
		public void StopCoroutine (string methodName) {
			// Routines started by any overload are stopped, whereas the engine's string overload
			// stops only those started by name.
			Engine.coroutines.RemoveAll (c => c.owner == this && c.routine.GetType ().Name.StartsWith ("<" + methodName + ">"));
		}
		public void StopAllCoroutines () {
			Engine.coroutines.RemoveAll (c => c.owner == this);
		}
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Pending { owner = this, method = methodName, time = Time.time + time });
		}
		public static void print (object message) { Debug.Log (message); }
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal float resumeTime;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		// Runs to the next yield; returns false when the routine has ended or failed.
		internal bool Step () {
			bool more = false;
			Engine.Call (owner, () => more = routine.MoveNext ());
			if (!more) {
				Engine.coroutines.Remove (this);
				return false;
			}
			// Any yielded value except WaitForSeconds resumes next frame, a yielded Coroutine too,
			// which the engine would wait out.
			WaitForSeconds w = routine.Current as WaitForSeconds;
			resumeFrame = Time.frameCount + 1;
			resumeTime = w == null ? 0 : Time.time + w.seconds;
			return true;
		}
	}

	public sealed class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			// Parent scale and rotation are ignored here, unlike the engine.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				SetParent (value);
				position = world;
			}
		}

		internal void SetParent (Transform value) {
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
		}

		/// <summary>
		/// Only direct children match; the engine also follows slash-separated paths.
		/// </summary>
		public Transform Find (string name) { return children.Find (c => c.name == name); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute {
		public RangeAttribute (float min, float max) { }
	}
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored: AddComponent does not add it, as the engine does.
		/// </summary>
		public RequireComponent (Type type) { }
	}
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
