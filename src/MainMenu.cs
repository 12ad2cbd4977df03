/*
 * Drives a sprite-based menu: Setup fills text meshes with coin, distance, mission and power-up
 * data, and the other methods slide the Info, about and mission panels with
 * FunctionLibrary.MoveElementBy coroutines, keeping one flag per panel to remember which way it
 * last moved.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public SpriteRenderer audioButton;
	public Transform bg, about, Info, missionMenu;
	public TextMesh coinAmmount, bestDistance;
	public Sprite[] arrowTextures, audioButtonTextures;
	public TextMesh[] missionTexts, missionStats, powerUpNumbers, powerUpPrices;


	private bool mainMenuActive, missionsActive, infoActivated, aboutActivated;

	void Start () {
		mainMenuActive = false;
		missionsActive = false;
		infoActivated = false;
		aboutActivated = false;

	}

	/// <summary>
	/// Each loop runs over its TextMesh array's length, so every data array needs at least that
	/// many entries; extra entries are ignored. A best distance of 1250 shows as "1250M".
	/// </summary>
	public void Setup (int coins, int bestDist, string[] missionTextsData, string[] missionStatsData, string[] powerUpNumbersData, string[] powerUpPricesData) {
		coinAmmount.text = coins.ToString();
		bestDistance.text = bestDist + "M";

		for(int i = 0; i < missionTexts.Length; i++) {
			missionTexts[i].text = missionTextsData[i];		
		}

		for(int i = 0; i < missionStats.Length; i++) {
			missionStats[i].text = missionStatsData[i];		
		}

		for(int i = 0; i < powerUpNumbers.Length; i++) {
			powerUpNumbers[i].text = powerUpNumbersData[i];		
		}

		for(int i = 0; i < powerUpPrices.Length; i++) {
			powerUpPrices[i].text = powerUpPricesData[i];		
		}

	}

	/// <summary>
	/// Alternates on each call: the first slides Info down by 7.75 and the next slides it back up.
	/// </summary>
	public void InfoActivated (float transitTime) {
		if(!infoActivated) {
			infoActivated = true;
			StartCoroutine(FunctionLibrary.MoveElementBy(Info, new Vector2(0 , -7.75f), transitTime));
		}
		else if (infoActivated) {
			infoActivated = false;
			StartCoroutine(FunctionLibrary.MoveElementBy(Info, new Vector2(0 , 7.75f), transitTime));
		}
	}

	/// <summary>
	/// Moves Info up and clears the flag without checking the current state first.
	/// </summary>
	public void InfoDeactivated (float transitTime) {
		infoActivated = false;
		StartCoroutine(FunctionLibrary.MoveElementBy(Info, new Vector2(0 , 7.75f), transitTime));

	}

	public void AboutActivated (float transitTime) {
		if(!aboutActivated) {
			aboutActivated = true;
			StartCoroutine(FunctionLibrary.MoveElementBy(about, new Vector2(0 , 7.75f), transitTime));
		}
		else if (aboutActivated) {
			aboutActivated = false;
			StartCoroutine(FunctionLibrary.MoveElementBy(about, new Vector2(0 , -7.75f), transitTime));
		}
	}

	public void AboutDeactivated (float transitTime) {
		aboutActivated = false;
		StartCoroutine(FunctionLibrary.MoveElementBy(about, new Vector2(0 , -7.75f), transitTime));

	}

	/// <summary>
	/// One-way: while the flag is set a call does nothing, and only HideMenu moves the mission menu
	/// back.
	/// </summary>
	public void MissionsActivated (float transitTime) {
		if(!missionsActive) {
			missionsActive = true;
			StartCoroutine(FunctionLibrary.MoveElementBy(missionMenu, new Vector2(0 , -5), transitTime));
		}
	}

	/// <summary>
	/// Any sprite other than entry 0 is replaced by entry 0.
	/// </summary>
	public void AudioToggle () {
		if (audioButton.sprite == audioButtonTextures[0])
			audioButton.sprite = audioButtonTextures[1];
		else
			audioButton.sprite = audioButtonTextures[0];
	}
	/// <summary>
	/// Returns how long the caller should wait: transitTime if the mission menu was shown and is
	/// now sliding back, otherwise 0.
	/// </summary>
	public float HideMenu (float transitTime) {
		float totalTime = 0;
		if(missionsActive) {
			missionsActive = false;
			StartCoroutine(FunctionLibrary.MoveElementBy(missionMenu, new Vector2(0 , 5), transitTime));
			totalTime += transitTime;
		}
		return totalTime;


	}
}
