/*
 * Feeds standard input to Game.Do, line by line, until end of input or quit.
 */
using System;
using UnityEngine;

public static class Program {
	public static void Main () {
		Game.Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Game.Do (line);
		PlayerPrefs.Save ();
	}
}
