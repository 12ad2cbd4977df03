/*
 * Shows the end-of-run panel: Setup fills the mission, coin and distance texts and slides the
 * panel by yMovement, and Hide slides it back and then disables it.
 */
using UnityEngine;

public class FinishMenu : MonoBehaviour {
	public float yMovement;
	
	public TextMesh[] missionTexts;	
	public TextMesh[] missionStats;
	public TextMesh coinAmmount;
	public TextMesh distanceAmmount;
	
	public SpriteRenderer audioButton;
	public Sprite[] audioButtonSprites;
	
	public void Setup(string[] missionTextsData, string[] missionStatsData, int coins, int distance, float movementTime) {
		coinAmmount.text = coins.ToString();
		// A distance of 250 is shown as "250M".
		distanceAmmount.text = distance + "M";
		
		// Each data array must have at least as many entries as its TextMesh array, or the
		// indexing throws.
		for (int i = 0; i < missionTexts.Length; i++) {
			missionTexts[i].text = missionTextsData[i];
		
		}
		
		for (int i = 0; i < missionStats.Length; i++) {
			missionStats[i].text = missionStatsData[i];
		}
		
		StartCoroutine(FunctionLibrary.MoveElementBy(transform, new Vector2(0, yMovement), movementTime));
	}
	
	public void UpdateAudioButton() {
		// Any sprite other than the first becomes the first, so the button toggles between the two
		// entries.
		if (audioButton.sprite == audioButtonSprites[0])
			audioButton.sprite = audioButtonSprites[1];
		else
			audioButton.sprite = audioButtonSprites[0];	
	
	}
	
	public void Hide(float movementTime) {
		StartCoroutine(FunctionLibrary.MoveElementBy(transform, new Vector2(0, -yMovement), movementTime));
		// The object is disabled after movementTime, so it can finish sliding out first.
		StartCoroutine(FunctionLibrary.ChangeEnabledState(gameObject, false, movementTime));
	}

}
