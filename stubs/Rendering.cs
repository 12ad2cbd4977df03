// Stand-in for the Unity engine's drawing, sound and animation parts (UnityEngine 4.x). Nothing
// is rendered: IMGUI calls are recorded each frame so a host can print what the screen shows, and
// sounds are logged.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
		public Texture (string name) { this.name = name; }
	}
	public class Texture2D : Texture {
		public Texture2D (string name) : base (name) { }
	}
	public class Sprite : Object {
		public Sprite (string name) { this.name = name; }
	}
	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}
	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Behaviour {
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material = new Material ();
	}
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
	}
	public class GUIText : Behaviour {
		public string text = "";
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		float aspect { get { return (float)Screen.width / Screen.height; } }
		public Vector3 WorldToViewportPoint (Vector3 p) {
			Vector3 c = transform.position;
			// Orthographic only, and camera rotation is ignored; the engine also handles
			// perspective cameras.
			return new Vector3 ((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}
		public Vector3 ViewportToWorldPoint (Vector3 v) {
			Vector3 c = transform.position;
			return new Vector3 (c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public void SetBool (string name, bool value) { parameters [name] = value; }
		public bool GetBool (string name) {
			object v;
			return parameters.TryGetValue (name, out v) && v is bool && (bool)v;
		}
		/// <summary>
		/// The trigger stays set until ResetTrigger, since nothing here consumes it as the engine's
		/// transitions do.
		/// </summary>
		public void SetTrigger (string name) { parameters [name] = true; }
		public void ResetTrigger (string name) { parameters [name] = false; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play () {
			if (enabled && gameObject.activeInHierarchy)
				Debug.Log ("AudioSource " + name + " playing " + (clip == null ? "" : clip.name));
		}
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Debug.Log ("AudioSource.PlayClipAtPoint " + clip.name + " at " + position);
		}
	}

	public sealed class GUIDraw {
		public Rect rect;
		public string content;
		public Behaviour owner;
		public int depth;
	}

	public static class GUI {
		public static int depth;
		public static readonly List<GUIDraw> drawn = new List<GUIDraw> ();
		internal static Behaviour owner;
		// Each open group as its place on screen, clipped to the group it is in.
		static Stack<Rect> groups = new Stack<Rect> ();

		// A rect given inside the innermost group, placed on screen and clipped to that group.
		static Rect Clip (Rect r) {
			if (groups.Count == 0)
				return r;
			Rect g = groups.Peek ();
			float x = Math.Max (g.x + r.x, g.x), y = Math.Max (g.y + r.y, g.y);
			float right = Math.Min (g.x + r.x + r.width, g.x + g.width), bottom = Math.Min (g.y + r.y + r.height, g.y + g.height);
			return new Rect (x, y, Math.Max (0, right - x), Math.Max (0, bottom - y));
		}

		static void Record (Rect r, string content) {
			drawn.Add (new GUIDraw { rect = Clip (r), content = content, owner = owner, depth = depth });
		}
		public static void DrawTexture (Rect position, Texture image) { Record (position, image == null ? "" : image.name); }
		public static void Label (Rect position, string text) { Record (position, text); }
		public static void Box (Rect position, string text) { Record (position, "box " + text); }
		public static void BeginGroup (Rect position) { groups.Push (Clip (position)); }
		public static void EndGroup () { groups.Pop (); }
	}
}
