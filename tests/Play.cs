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

	protected static Rect Where (string name) {
		return GUI.drawn.Find (d => d.owner != null && d.owner.name == name).rect;
	}

	protected static int Count (string text, string part) {
		return text.Split (new [] { part }, StringSplitOptions.None).Length - 1;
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

	protected static GameObject Character { get { return GameObject.Find ("2D Character"); } }

	static GameObject enemy;

	// No more enemies: the spawners and what they made are removed.
	protected static void NoEnemies () {
		enemy = Get<SpawnScript> ("enemySpawn").obj [0];
		foreach (GameObject go in Engine.Active ())
			if (go.name.StartsWith ("enemy"))
				UnityEngine.Object.Destroy (go);
		Engine.Frame ();
	}

	// A new enemy, made as the spawner makes one, where the character is.
	protected static GameObject EnemyOnCharacter () {
		var made = (GameObject)UnityEngine.Object.Instantiate (enemy, Character.transform.position, Quaternion.identity);
		Game.Wait (0.1f);
		return made;
	}
}
