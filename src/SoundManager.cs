using UnityEngine;

/// <summary>
/// The level's music, played once the character turns this on.
/// </summary>
public class SoundManager : MonoBehaviour {
	void Start () {
		GetComponent<AudioSource> ().Play ();
	}
}
