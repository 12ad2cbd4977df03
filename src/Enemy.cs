using UnityEngine;

/// <summary>
/// An enemy made by a spawner. Each hurt costs it a life; with none left it is dead and removed.
/// </summary>
public class Enemy : MonoBehaviour {
	public int HP = 1;
	[HideInInspector]
	public bool dead;

	public void Hurt () {
		HP--;
		if (HP <= 0) {
			dead = true;
			Destroy (gameObject);
		}
	}
}
