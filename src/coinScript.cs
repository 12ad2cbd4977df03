/*
 * Shows the shared coin count, truncated to an integer, in this object's GUIText.
 */
using UnityEngine;

public class coinScript : MonoBehaviour {

	void OnGUI () {
		guiText.text = "" + (int)GameAttribute.instance.coin;
	}
}
