/*
 * Deactivates itself at start; while active, any coin item entering its trigger that isn't already
 * absorbing starts its UseAbsorb coroutine toward this object.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {
	void Start () {
		gameObject.SetActive (false);
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.tag == "Item"){
			if(col.GetComponent<Item>().typeItem == Item.TypeItem.Coin){
				if(! col.GetComponent<Item>().useAbsorb){
					col.GetComponent<Item>().StartCoroutine(col.GetComponent<Item>().UseAbsorb(gameObject));
				}
			}
		}
	}
}
