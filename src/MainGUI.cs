/*
 * Manages a HUD built from TextMesh counters and Transform icons. Setup fills the coin and
 * distance texts with zeros and picks which power-up icons take part. RepositionPowerups lines
 * those icons up, and ShowPowerups slides new ones into view. Icons can be added or removed by
 * name during play, and Reset returns them all to the starting spot for the next run.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGUI : MonoBehaviour {

	public TextMesh coinAmmount;
	public TextMesh distanceAmmount;
	public Transform reviveShop;
	public Transform revivePickup;
	public List<Transform> powerupIcons;
	public float powerupMovement;
	public float powerupMovementTime;
	public float spaceBetween;
	public Transform revive;


	private Vector2 powerupInactivePos;
	private List<Transform> activePowerups = new List<Transform>();
	private List<Transform> powerupsInView = new List<Transform>();

	public void Setup(bool[] PowerupsToActivate){
		coinAmmount.text = "0000";
		distanceAmmount.text = "00000";
		// The first icon's position becomes the shared starting spot that Reset and
		// DisablePowerupButton return icons to. The flags map by index to powerupIcons, so that
		// list needs at least as many entries.
		powerupInactivePos = powerupIcons [0].position;
		for (int i = 0; i < PowerupsToActivate.Length; i++) {
			if (PowerupsToActivate [i]) {
				activePowerups.Add (powerupIcons [i]);
			}
		}
		if (SaveManager.revive > 0) {
			reviveShop.gameObject.SetActive (true);
		}
		RepositionPowerups ();
		ShowPowerups ();
	}

	public void Reset () {
		coinAmmount.text = "0000";
		distanceAmmount.text = "00000";
		foreach (Transform p in activePowerups) {
			p.position = powerupInactivePos;
		}
		activePowerups.Clear ();
		powerupsInView.Clear ();
	}

	public void AddPowerupButton(string name){
		// Returns when no icon has that name or the icon is already in view, which keeps an icon
		// from being listed twice.
		if (!powerupIcons.Find (x => x.name == name) || powerupsInView.Find (x => x.name == name)) {
			return;
		}
		Transform t = powerupIcons.Find (x => x.name == name);
		t.gameObject.SetActive (true);
		activePowerups.Add (t);
		RepositionPowerups ();
		ShowPowerups ();
	}

	public void DisablePowerupButton(string name){
		// The name must match an icon currently in activePowerups, because the result is used
		// without a check.
		Transform t = activePowerups.Find (x => x.name == name);
		t.gameObject.SetActive (false);
		t.position = powerupInactivePos;
		activePowerups.Remove (t);
		powerupsInView.Remove (t);
		RepositionPowerups ();
	}

	public void ShowRevive(bool fromShop){
		if (fromShop) {
			reviveShop.gameObject.SetActive (false);
		} else {
			revivePickup.gameObject.SetActive (false);
		}
		// revive starts at x 0 on the icons' starting row before it slides.
		revive.position = new Vector2(0,powerupInactivePos.y);
		revive.gameObject.SetActive (true);
		StartCoroutine(FunctionLibrary.MoveElementBy (revive, new Vector2(0, powerupMovement), powerupMovementTime));
	}

	public void HideRevive () {
		revive.gameObject.SetActive (false);
	}
		

	public void UpdateDistance (int newDist){
		string s = string.Empty;
		// Left-pads with zeros to five digits: 42 becomes "00042", and a number of six or more
		// digits gets no padding.
		for (int i = 0; i < 5 - newDist.ToString().Length; i++) {
			s += "0";
		}
		s += newDist.ToString ();
		distanceAmmount.text = s;
	}

	public void UpdateCoins (int newAmmount) {
		string s = string.Empty;
		// Same padding to four digits: 7 becomes "0007".
		for (int i = 0; i < 4 - newAmmount.ToString().Length; i++) {
			s += "0";
		}
		s += newAmmount.ToString ();
		coinAmmount.text = s;
	}

	public void RevivePickedUp(){
		revivePickup.gameObject.SetActive (true);
	}
		

	/// <summary>
	/// Lays icons out in list order from the starting x, one spaceBetween apart, so removing one
	/// closes the gap.
	/// </summary>
	void RepositionPowerups () {
		float xPos = powerupInactivePos.x;
		foreach (Transform t in activePowerups) {
			t.transform.localPosition = new Vector2 (xPos, t.transform.position.y);
			xPos += spaceBetween;
		}
	}

	void ShowPowerups () {
		foreach (Transform t in activePowerups) {
			// Only icons not yet in view slide, so repeated calls do not move shown icons again.
			if (!powerupsInView.Contains (t)) {
				powerupsInView.Add (t);
				StartCoroutine(FunctionLibrary.MoveElementBy (t, new Vector2(0, powerupMovement), powerupMovementTime));
			}
		}
	}
}
