// Stand-in for the interstitial ad SDK: it logs the section asked for and each load.
using UnityEngine;

public static class AdController {
	public const int TYPE_DISPLAY = 1;

	public static void initAdWithSectionId (string sectionId, int type) {
		Debug.Log ("AdController.initAdWithSectionId " + sectionId + " " + type);
	}

	public static void loadAd (bool showNow) {
		Debug.Log ("AdController.loadAd " + showNow);
	}
}
