using UnityEngine;
using System.Collections;

/// <summary>
/// A pooled level item placed by BgWorld. Taking it counts a coin or turns on its power, and the
/// item leaves the track back to its pool.
/// </summary>
public class Item : MonoBehaviour {
	public enum TypeItem {
		Rock,
		Tree,
		Coin,
		PowerUp2X,
		PowerUpMagnet,
		PowerUpTransform
	}

	public TypeItem typeItem;
	public float absorbSpeed = 20f;
	[HideInInspector]
	public int itemID;
	[HideInInspector]
	public bool itemActive;
	[HideInInspector]
	public bool useAbsorb;

	private Vector3 posStart = new Vector3 (-100, -100, 0);

	public void ItemGet () {
		if (typeItem == TypeItem.Coin) {
			if (PlatformerCharacter2D.instance.isMultiply) {
				GameAttribute.instance.coin += GameAttribute.instance.multiplyValue;
			} else {
				GameAttribute.instance.coin += 1;
			}
		} else if (typeItem == TypeItem.PowerUp2X) {
			GameAttribute.instance.powerUp2xEn = true;
		} else if (typeItem == TypeItem.PowerUpMagnet) {
			GameAttribute.instance.powerUpMagnetEn = true;
		} else if (typeItem == TypeItem.PowerUpTransform) {
			GameAttribute.instance.powerUpTransformEn = true;
			GameAttribute.instance.Unicorn = true;
			GameObject.Find ("GameControl").GetComponent<GameControl> ().calluniTransformToast ();
		}
		transform.parent = null;
		transform.position = posStart;
		itemActive = false;
	}

	/// <summary>
	/// Pulls the item to the magnet, then takes it.
	/// </summary>
	public IEnumerator UseAbsorb (GameObject magnet) {
		useAbsorb = true;
		while ((transform.position - magnet.transform.position).magnitude > 0.5f) {
			transform.position = Vector3.Lerp (transform.position, magnet.transform.position, absorbSpeed * Time.deltaTime / (transform.position - magnet.transform.position).magnitude);
			yield return 0;
		}
		useAbsorb = false;
		ItemGet ();
	}
}
