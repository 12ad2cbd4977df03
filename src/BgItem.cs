using UnityEngine;

public class BgItem : MonoBehaviour {

	//These are used to detect whether the item is active or not
	[HideInInspector]
	public bool bgItemActive;
	[HideInInspector]
	public int bgItemIndex;
	/// <summary>
	/// Each item's Start overwrites this, so it points at the last item started.
	/// </summary>
	public static BgItem instance;

	// Use this for initialization
	void Start () {
		instance = this;
	}

	/**
	 * Reset to its values
	 */
	public void Reset () {
		bgItemActive = false;
		// Detaches the item and moves it to the scene root.
		transform.parent = null;
	}
}
