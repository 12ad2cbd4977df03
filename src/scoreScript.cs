/*
 * Adds 5 points per second each frame and advances the shared distance while the game runs; the
 * GUIText shows distance, not score.
 */
using UnityEngine;

public class scoreScript : MonoBehaviour {



	
	public int score;
	private float playerScore;
	
	void Update () {
		playerScore += 5f * Time.deltaTime;
		score = (int)playerScore;
		if(!GameAttribute.instance.gameOver){
			GameAttribute.instance.CountDistance(10f);
		}
		
		
	}

	void OnDisable()
	{
		// The cast comes before the multiply, so 12.7 is saved as 1200.
		PlayerPrefs.SetInt("score", (int)playerScore*100);
	}

	public void IncreaseScore(int amount)
	{
		 playerScore += amount;

	}

	void OnGUI () {
		guiText.text = "" + (int)GameAttribute.instance.distance; 
 
	}
}
