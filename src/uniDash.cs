using UnityEngine;

/// <summary>
/// Frame hooks are empty, so attaching this component changes nothing.
/// </summary>
public class uniDash : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
