/*
 * Drives a banner ad through a Java object on Android, reached with AndroidJavaClass and
 * AndroidJavaObject. Start turns the inspector enums into the strings the Java calls expect, and
 * records this GameObject's name as the callback handler. CreateBannerAd builds the Java object on
 * first use, then asks it for a banner view. The onAd... methods clear the fetchingAd flag that
 * blocks repeat requests, and onAdLoaded also shows the view. Start must run before
 * CreateBannerAd, and every other call that reaches the Java object needs CreateBannerAd to have
 * run with no destroy since.
 */
using UnityEngine;
using System.Collections;

public class AdMobPluginBanner : MonoBehaviour {
	
	public static AdMobPluginBanner instance;	//	Static instance of AdMobPluginBanner that allows it to be accessed by any other script.
	
	// Android
	public string publisherId = "ca-app-pub-0000000000000000/0000000000";
	
	//Banner Ads
	public bool isTesting = false;
	public AdSizes size = AdSizes.SMART_BANNER;
	public AdHorizontalPositions horizontalPosition;
	public AdVerticalPositions verticalPosition = AdVerticalPositions.BOTTOM;
	public float refreshInterval = 60;
	
	/// <summary>
	/// Holds the most recent string passed to any callback; nothing in this class reads it back.
	/// </summary>
	private string str = "NA";
	/// <summary>
	/// The default only lasts until Start, which overwrites it with the GameObject's name.
	/// </summary>
	private string componentName = "AdMobPluginBanner";
	/// <summary>
	/// Filled in Start from the enums and passed unchanged to createBannerView; a position left
	/// unmatched stays empty.
	/// </summary>
	private string adSize = string.Empty, adSizePos = string.Empty, HorizontaladSizePos = string.Empty, testDeviceIds = "TEST_DEVICE_ID";
	
	/// <summary>
	/// Set in Start, since the engine allows no screen size call while the component is built.
	/// These divide integers before converting to float, so a screen height of 1920 gives 174, not
	/// 174.5.
	/// </summary>
	private float h1;
	private float w22;	
	
	private AndroidJavaObject activity;
	private AndroidJavaObject ad;
	private AndroidJavaClass jc;
	/// <summary>
	/// True from createBannerView until onAdLoaded, onAdFailedToLoad or destroy, so only one
	/// request is outstanding at a time.
	/// </summary>
	private bool fetchingAd = false;

	private void Start () {

		instance = this;
		h1 = Screen.height/11;
		w22 = Screen.width/5;

		if (isTesting) {
			publisherId = testDeviceIds;
		}
		
		// The Java side is given this name when the object is built, so renaming the GameObject
		// later needs SetCallbackHandlerName.
		componentName = gameObject.name;
		
		//Selecting Banner Ad Size
		if (size == AdSizes.SMART_BANNER) {
				adSize="SMART_BANNER";
		} else if (size == AdSizes.BANNER) {
			adSize="BANNER";
		} else if (size == AdSizes.IAB_BANNER) {
			adSize="IAB_BANNER";
		} else if (size == AdSizes.IAB_LEADERBOARD) {
			adSize="IAB_LEADERBOARD";
		} else if (size == AdSizes.IAB_MRECT) {
			adSize="IAB_MRECT";
		} else {
			adSize="BANNER";
		}
		
		//Selecting Banner Ad Position	
		if (verticalPosition == AdVerticalPositions.BOTTOM) {
			adSizePos="BOTTOM";
		} else if (verticalPosition == AdVerticalPositions.TOP) {
			adSizePos="TOP";
		} else if (verticalPosition == AdVerticalPositions.CENTER_VERTICAL) {
			// Vertical and horizontal centring both map to "CENTER"; they are told apart only by
			// their argument position in createBannerView.
			adSizePos="CENTER";
		}	
		
		if (horizontalPosition == AdHorizontalPositions.LEFT) {
			HorizontaladSizePos="LEFT";
		} else if (horizontalPosition == AdHorizontalPositions.CENTER_HORIZONTAL) {
			HorizontaladSizePos="CENTER";
		} else if (horizontalPosition == AdHorizontalPositions.RIGHT) {
			HorizontaladSizePos="RIGHT";
		}
	}

	void OnGUI(){
	}
	
	void  Update (){
	}


	/********************** BANNER ADS ***************************/

	public void SelectBannerAdTypes() {
	}

	public void CreateBannerAd() {

		if (fetchingAd) {
			return;
		}

		// The Java object is built once and reused; destroy sets it to null, so the next call
		// builds a fresh one.
		if (ad == null) {
			//Select BannerAdView from android java
			jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			ad = new AndroidJavaObject("com.syrivel.unity.AdMobPluginBanner", activity);
			ad.Call("setAdId", publisherId);
			ad.Call("setCallbackHandlerName", componentName);
		}

		// Runs on every accepted call with the strings fixed in Start, even when the Java object
		// is reused.
		ad.Call("createBannerView", adSize, adSizePos, HorizontaladSizePos);

		fetchingAd = true;
	}

	/// <summary>
	/// Each loop waits refreshInterval seconds, then asks the existing Java object for a new ad; ad
	/// must already be set.
	/// </summary>
	private IEnumerator Refresh() {
		while (true) {
			if (refreshInterval > 0) { 				
				yield return new WaitForSeconds(refreshInterval); //Refresh Interval
				ad.Call("requestBannerAd");
			}
		}
	}

	// Request The ad
	public void requestBannerAd() {
		// This and the wrappers below throw NullReferenceException if ad is null.
		ad.Call("requestBannerAd");
	}
	
	public void showBannerAd() {
		ad.Call("showBannerView");
	}
	
	public void hideBannerView() {
		ad.Call("hideBannerView");
	}
	
	public void onAdLoaded(string unusedmsg) {
		str = unusedmsg;
		// Clearing the flag after showing lets CreateBannerAd accept the next request.
		showBannerAd ();

		fetchingAd = false;
	}
	
	public void onAdOpened(string unusedmsg) {
		str = unusedmsg;
	}
	
	public void onAdFailedToLoad(string unusedmsg) {
		str = unusedmsg;
		// Clearing the flag here lets a later CreateBannerAd retry.
		fetchingAd = false;
	}
	
	public void onAdClosed(string unusedmsg) {
		str = unusedmsg;
	}

	public void MsgFromAndroid(string msg) {
		str = msg;
	}
	
	public void SetCallbackHandlerName (string componentName) {
		// The parameter hides the field, so only the Java side learns the new name.
		ad.Call("setCallbackHandlerName", componentName);
	}

	public void destroy() {
		if (ad != null) {
			ad.Call("destroyAd");
			fetchingAd = false;
			ad = null;
		}
	}

}
