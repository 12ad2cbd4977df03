/*
 * When the player touches this trigger, adds 10 to the "score" object's count and destroys this
 * object.
 */
using UnityEngine;

public class powerUpScript : MonoBehaviour {
	
	scoreScript score;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			score = GameObject.Find("score").GetComponent<scoreScript>();
			score.IncreaseScore(10);
			Destroy (this.gameObject);
		}
	}

}
