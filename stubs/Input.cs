// Stand-in for the Unity engine's Input (UnityEngine 4.x): mouse, keys and the Vertical and
// Horizontal axes, set by the host before each frame. There is no touch screen here.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { None, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Vector3 mousePosition;
		static bool mouse, mouseDown, mouseUp;
		static HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();

		public static Touch[] touches { get { return new Touch[0]; } }

		// For the host: press or release the left button or a key; it counts for the next frame.
		public static void SetMouseButton (bool pressed) {
			if (pressed && !mouse)
				mouseDown = true;
			if (!pressed && mouse)
				mouseUp = true;
			mouse = pressed;
		}
		public static void SetKey (KeyCode key, bool pressed) {
			if (pressed && held.Add (key))
				down.Add (key);
			if (!pressed && held.Remove (key))
				up.Add (key);
		}
		internal static void EndFrame () {
			mouseDown = mouseUp = false;
			down.Clear ();
			up.Clear ();
		}

		public static bool GetMouseButton (int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }
		public static bool GetButtonDown (string name) {
			return name == "Vertical" && (down.Contains (KeyCode.UpArrow) || down.Contains (KeyCode.DownArrow));
		}
		public static float GetAxis (string name) {
			if (name != "Horizontal")
				return 0;
			return (held.Contains (KeyCode.RightArrow) ? 1 : 0) - (held.Contains (KeyCode.LeftArrow) ? 1 : 0);
		}
	}
}
