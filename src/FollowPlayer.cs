using UnityEngine;

/// <summary>
/// Keeps this object at offset from the player.
/// </summary>
public class FollowPlayer : MonoBehaviour {
	public Vector3 offset;
	private Transform player;

	void Awake () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	void Update () {
		transform.position = player.position + offset;
	}
}
