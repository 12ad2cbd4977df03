// The start: registers the scenes, loads scene 0 and plays a player's commands, one a line:
// click NAME, key KEY, wait SECONDS, show.
using System;
using System.Globalization;
using UnityEngine;

public static class Game {
	public static void Start () {
		Scenes.Register ();
		Engine.quit = false;
		Time.timeScale = 1;
		Engine.LoadScene (0);
	}

	public static void Do (string line) {
		// Splits at the first space only, so the argument keeps its inner spaces: "click play Btn"
		// gives the command "click" and the name "play Btn".
		string[] words = line.Trim ().Split (new [] { ' ' }, 2);
		string arg = words.Length > 1 ? words [1].Trim () : "";
		switch (words [0]) {
		case "click":
			Click (arg);
			break;
		case "key":
			KeyCode key;
			// This overload is case-sensitive, so "space" fails where "Space" parses; a number
			// also parses, as the key of that value.
			if (Enum.TryParse (arg, out key))
				Key (key);
			else
				Console.WriteLine ("no key " + arg);
			break;
		case "wait":
			float seconds;
			// The invariant culture reads "0.5" as half a second whatever the machine's locale.
			if (float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Wait (seconds);
			else
				Console.WriteLine ("wait takes seconds, not " + arg);
			break;
		case "show":
			Show ();
			break;
		case "":
			break;
		default:
			Console.WriteLine ("commands: click NAME, key KEY, wait SECONDS, show");
			break;
		}
	}

	public static void Wait (float seconds) {
		// Sixty frames a second, rounded: wait 0.5 runs 30 frames and wait 0.005 runs none. A
		// frame that quits ends the wait early.
		for (int i = 0; i < Math.Round (seconds * 60) && !Engine.quit; i++)
			Engine.Frame ();
	}

	// Press and release the mouse over what NAME draws now.
	public static bool Click (string name) {
		GUIDraw d = GUI.drawn.Find (g => g.owner != null && g.owner.name == name);
		if (d == null) {
			Console.WriteLine (name + " is not on screen");
			return false;
		}
		// GUI rects count y from the top and the mouse counts it from the bottom, so y is flipped:
		// a rect at y 100, 50 high, on a 768-high screen gives 768 - 125 = 643.
		Input.mousePosition = new Vector3 (d.rect.x + d.rect.width / 2, Screen.height - (d.rect.y + d.rect.height / 2), 0);
		Input.SetMouseButton (true);
		Engine.Frame ();
		Input.SetMouseButton (false);
		Engine.Frame ();
		return true;
	}

	// A key is pressed on a frame that runs physics too, as the character reads keys there.
	public static void Key (KeyCode key) {
		// With no fixed step due, one plain frame runs first. From an empty fixed clock, 1/60 s is
		// under 0.02 s, so the pressing frame would run no step, while the frame after it runs
		// one. At time scale 0 no frame would run one.
		if (Engine.FixedStepsNextFrame () == 0 && Time.timeScale > 0)
			Engine.Frame ();
		Input.SetKey (key, true);
		Engine.Frame ();
		Input.SetKey (key, false);
		Engine.Frame ();
	}

	public static void Show () {
		foreach (GUIDraw d in GUI.drawn)
			Console.WriteLine ("gui " + (d.owner == null ? "" : d.owner.name) + " \"" + d.content + "\" " + d.rect);
		GameObject cam = GameObject.FindGameObjectWithTag ("MainCamera");
		foreach (GameObject go in Engine.Active ()) {
			GUIText text = go.GetComponent<GUIText> ();
			if (text != null && text.enabled)
				Console.WriteLine ("text " + go.name + " \"" + text.text + "\"");
			SpriteRenderer r = go.GetComponent<SpriteRenderer> ();
			if (r == null || !r.enabled || cam == null)
				continue;
			Vector3 v = cam.GetComponent<Camera> ().WorldToViewportPoint (go.transform.position);
			if (v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1)
				Console.WriteLine ("sprite " + go.name + " \"" + r.sprite.name + "\" at " + go.transform.position);
		}
	}
}
