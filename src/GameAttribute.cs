using UnityEngine;

/// <summary>
/// The scene's game state: distance, coins, the run's flags and power-ups. Stored values are kept
/// in PlayerPrefs under the keys their readers read.
/// </summary>
public class GameAttribute : MonoBehaviour {
	public static GameAttribute instance;

	public float distance;
	public float coin;
	public bool gameOver;
	public bool pause;
	public bool Unicorn;
	public bool soundEnable;
	public bool bgWorldReset;
	public bool magnetEnabled;
	public int multiplyValue = 1;
	public bool showBannerAdGameover;

	public bool powerUp2xEn;
	public bool powerUpMagnetEn;
	public bool powerUpTransformEn;
	public bool ShieldPower;

	public bool activateRelife;
	public bool reLifeCanceled;
	public bool checkForLife;

	public bool activateJumpToast;
	public bool activateHitToast;
	public bool activateUniToast;

	// A power-up started now lasts this far.
	private float powerUpLength = 100f;

	void Awake () {
		instance = this;
		soundEnable = PlayerPrefs.GetString ("sound").Equals ("soundEnable");
		Unicorn = PlayerPrefs.GetString ("uniStartPower").Equals ("Activated");
	}

	/// <summary>
	/// The distance at which a power-up started now ends.
	/// </summary>
	public float powerUpMaxDist {
		get { return distance + powerUpLength; }
	}

	/// <summary>
	/// Advances the distance by speed per second of game time, so a paused game does not move.
	/// </summary>
	public void CountDistance (float speed) {
		distance += speed * Time.deltaTime;
	}

	public void saveDist () {
		if (distance > PlayerPrefs.GetFloat ("bestDistance")) {
			PlayerPrefs.SetFloat ("bestDistance", distance);
		}
	}

	/// <summary>
	/// Adds this run's coins to the stored total.
	/// </summary>
	public void setCoins () {
		PlayerPrefs.SetFloat ("totalCollectedCoins", PlayerPrefs.GetFloat ("totalCollectedCoins") + coin);
	}

	public void updateCoins (float totalCoins) {
		PlayerPrefs.SetFloat ("totalCollectedCoins", totalCoins);
	}

	public void setMagnetPower (string value) {
		PlayerPrefs.SetString ("MagnetPower", value);
	}

	public void setSheildPower (string value) {
		PlayerPrefs.SetString ("sheildPower", value);
	}

	public void setCoinPower (string value) {
		PlayerPrefs.SetString ("coinPower", value);
	}

	public void setRelife (string value) {
		PlayerPrefs.SetString ("relifePower", value);
	}

	public void setStartUnicorn (string value) {
		PlayerPrefs.SetString ("uniStartPower", value);
	}

	public void setSound (string value) {
		PlayerPrefs.SetString ("sound", value);
	}

	public void setJumpToast (string value) {
		PlayerPrefs.SetString ("JumpToast", value);
	}

	public void setHitToast (string value) {
		PlayerPrefs.SetString ("hitToast", value);
	}

	public void setuniToast (string value) {
		PlayerPrefs.SetString ("uniToast", value);
	}
}
