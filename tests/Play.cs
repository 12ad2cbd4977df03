using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, with PlayerPrefs emptied and the log captured.
/// </summary>
public abstract class Play : IDisposable {
	readonly StringWriter log = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected Play () {
		PlayerPrefs.DeleteAll ();
		UnityEngine.Random.seed = 1;
		Console.SetOut (log);
		Game.Start ();
	}

	public void Dispose () {
		Console.SetOut (console);
	}

	protected string Log { get { return log.ToString (); } }

	protected static bool Drawn (string name) {
		return GUI.drawn.Exists (d => d.owner != null && d.owner.name == name);
	}

	protected static T Get<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static void Menu () {
		Game.Wait (2);
	}

	protected static void Level () {
		Menu ();
		Assert.True (Game.Click ("playBtn"));
		Game.Wait (1);
		Assert.True (Game.Click ("playBtn2"));
		Game.Wait (0.5f);
		Assert.Equal (3, Application.loadedLevel);
	}
}
