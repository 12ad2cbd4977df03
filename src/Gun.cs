using UnityEngine;

/// <summary>
/// Fires one rocket to the right each time shoot is set.
/// </summary>
public class Gun : MonoBehaviour {
	public GameObject rocket;
	public float speed = 20f;
	[HideInInspector]
	public bool shoot;

	void Update () {
		if (shoot) {
			shoot = false;
			GameObject bullet = (GameObject)Instantiate (rocket, transform.position, Quaternion.identity);
			bullet.GetComponent<Rigidbody2D> ().velocity = new Vector2 (speed, 0);
			if (GetComponent<AudioSource> ().enabled) {
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
