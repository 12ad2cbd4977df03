using UnityEngine;

/// <summary>
/// Collision callback and frame hooks are empty, so this component has no effect when attached.
/// </summary>
public class uniAttack : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter2D(Collider2D col) {
	}

	// Update is called once per frame
	void Update () {
	}
}
