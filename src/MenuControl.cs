/*
 * Runs a main-menu scene built from Button, Label and NumLabel components that Start finds by
 * GameObject name. Update polls isHitReleased through a single else-if chain, so at most one press
 * is handled per frame, and each branch shows or hides groups of components to switch between the
 * settings buttons, help, about, shop, rate prompt and exit screen. Bool flags such as active,
 * activateShop and activateInfoScreen record which screen is up, so that Escape can close the
 * topmost one. Shop purchases subtract a fixed price from a cached coin balance, pass the result
 * to GameAttribute.instance and raise a timed notification, while ownership of each power is read
 * back from PlayerPrefs strings.
 */
using UnityEngine;
using System.Collections;

public class MenuControl : MonoBehaviour {
	Button settings;
	Button play;
	Button sound;
	Button	more;
	Button	facebook;
	Button	twitter; 
	Button info;
	Button about;
	Button close;
	Button home;
	Label exitlabel, overlay;
	/// <summary>
	/// Whether the settings buttons are shown; the settings press flips it, and the help, about,
	/// play and Escape paths reset it.
	/// </summary>
	bool active;
	bool aboutHitActivate;
	Label mute;
	public Transform shop ,mainMenu;
	Button back;
	Button buyMagnet;
	Button buy5xCoin;
	Button buyUniStart;
	Button buyreLife;
	Button buySheild;
	Button shopPlay;
	Label headerShop;
	NumLabel totalCoins;
	/// <summary>
	/// Cached copy of the stored totalCollectedCoins; every price check compares against this
	/// value, and it is re-read after each purchase.
	/// </summary>
	float getCoins;
	GameAttribute gm;
	//help panel
	Label HelpScreen;
	Label policyScreen;
	Button helpHome;
	bool	magnetPowerActivated;
	bool fiveCountPowerActivated;
	bool sheildPowerActivated ;
	bool reLifeActivated ;
	public Texture2D emptyProgressBar;	
	public Texture2D fullProgressBar;
	AsyncOperation async;
	public bool soundEnable;
	Label aboutUsScreen;
	bool activateAboutUsScreen,activateInfoScreen,activateShop;
	//powers purchase notification
	Label magnetNotificationLabel,fivexCoinNotificationLabel,sheildNotificationLabel,reLifeNotificationLabel,unicornNotificationLabel;
	//obtained powers notification
	Label magnetPurchaseLabel,fivexCoinPurchaseLabel,sheildPurchaseLabel,unicornPurchaseLabel,relifePurchaseLabel;
	/// <summary>
	/// One flag per power, set by its purchase branch and cleared in Update once the shared Count
	/// reaches 120.
	/// </summary>
	bool magnetNotificationActivated,fivexNotificationActivated,sheildNotificationActivated,reLifeNotificationActivated,unicornNotificationActivated;
	int Count; 
	bool activateExitScreen;
	bool activateRateMeScreen;
	/// <summary>
	/// Prices in coins: with 1200 coins the magnet (500) and 5x coin (1000) pass the check, the
	/// shield (1500) does not.
	/// </summary>
	private int magnetCoin = 500;
	private int fiveCountCoin = 1000;
	private int sheildCoin =1500;
	private int unicornCoin = 2500;
	private int reLifeCoin =5000;
	/// <summary>
	/// ANDROID has no initializer, so it is 0, and device starts equal to it; the other store codes
	/// are 1 to 4. device picks which store page each link button opens.
	/// </summary>
	private int device = ANDROID;
	private Button metroCircus;
	private Button xlMoto;
	private Button fishingCat;
	private Button cycleBoy;
	private Button closeAppBtn;
	private static int ANDROID, BLACKBERRY = 1, AMAZON = 2, NOKIA = 3, SAMSUNG = 4;
	private Button rateMeYes;
	private Button rateMeNo;
	private Label rateMeLabel;
	/// <summary>
	/// Times the rate prompt has been shown, loaded from the "rateme" pref in Start; Escape writes
	/// the raised count to the pref only, not to this field.
	/// </summary>
	private int rateMeCnt = 0;
	/// <summary>
	/// Best distance read once in Start; Escape offers the rate prompt only when it is above 500.
	/// </summary>
	private float distance;
	/// <summary>
	/// Set while the settings buttons are open, so that Escape can close them.
	/// </summary>
	private bool activateSetting;
	// Use this for initialization
	void Start () {
		
		// The banner coroutine waits on its own for the ad plugin instance, so the lookups below
		// do not depend on it.
		StartCoroutine (startBannerAd ());
		// If an object with this name is missing, GameObject.Find returns null and the call on it
		// throws here.
		play=(Button) GameObject.Find("playBtn").GetComponent("Button");
		settings = (Button)GameObject.Find("settings").GetComponent("Button");
		home= (Button) GameObject.Find("home").GetComponent("Button");
		helpHome= (Button) GameObject.Find("helpHome").GetComponent("Button");
		about = (Button) GameObject.Find("about").GetComponent("Button");
		sound = (Button)GameObject.Find("sound").GetComponent("Button");
		info = (Button)GameObject.Find("help").GetComponent("Button");
		buyMagnet = (Button) GameObject.Find("buyMagnet").GetComponent("Button");
		home = (Button) GameObject.Find("home").GetComponent("Button");
		more = (Button) GameObject.Find ("more").GetComponent ("Button");
		facebook = (Button) GameObject.Find ("facebook").GetComponent("Button");
		twitter= (Button) GameObject.Find ("twitter").GetComponent ("Button");
		back = (Button) GameObject.Find ("backBtn").GetComponent ("Button");
		buy5xCoin= (Button) GameObject.Find ("buy5xCoin").GetComponent("Button");
		headerShop= (Label) GameObject.Find ("headerShop").GetComponent("Label");
		buyUniStart= (Button) GameObject.Find ("buyUniStart").GetComponent("Button");
		buyreLife= (Button) GameObject.Find ("buyreLife").GetComponent("Button");
		buySheild= (Button) GameObject.Find ("buySheild").GetComponent("Button");
		exitlabel = (Label) GameObject.Find ("exitLabel").GetComponent("Label");
		mute = (Label) GameObject.Find ("muteSound").GetComponent("Label");
		overlay = (Label) GameObject.Find ("overlay").GetComponent("Label");
		HelpScreen= (Label) GameObject.Find ("helpScreen").GetComponent("Label");
		policyScreen= (Label) GameObject.Find ("policyScreen").GetComponent("Label");
		totalCoins= (NumLabel) GameObject.Find ("totalCoins").GetComponent("NumLabel");
		shopPlay= (Button) GameObject.Find ("playBtn2").GetComponent("Button");
		// Only play and settings are switched on here; the other buttons are turned on by Update
		// branches.
		play.Activate();
		settings.Activate();
		//Reset the preference values
		PlayerPrefs.SetString("MagnetPower","DeActivated");
		PlayerPrefs.SetString("sheildPower","DeActivated");
		PlayerPrefs.SetString("coinPower","DeActivated");
		PlayerPrefs.SetString("relifePower","DeActivated");
		PlayerPrefs.SetString("uniStartPower","DeActivated");
		PlayerPrefs.SetString("sound","soundEnable");
		aboutUsScreen = (Label) GameObject.Find ("aboutScreen").GetComponent("Label");
		getCoins=PlayerPrefs.GetFloat("totalCollectedCoins");
		//Add the Notification in shop
		magnetNotificationLabel = (Label) GameObject.Find ("magnetNotification").GetComponent("Label");
		fivexCoinNotificationLabel= (Label) GameObject.Find ("5xCoinNotification").GetComponent("Label");
		sheildNotificationLabel = (Label) GameObject.Find ("sheildNotification").GetComponent("Label");
		reLifeNotificationLabel = (Label) GameObject.Find ("reLifeNotification").GetComponent("Label");
		unicornNotificationLabel = (Label) GameObject.Find ("unicornNotification").GetComponent("Label");
		//Add the Notification of purchase of the power
		magnetPurchaseLabel=(Label) GameObject.Find ("magnetNotificationPurchased").GetComponent("Label");
		fivexCoinPurchaseLabel=(Label) GameObject.Find ("fivexCoinNotificationPurchased").GetComponent("Label");
		sheildPurchaseLabel= (Label) GameObject.Find ("sheildNotificationPurchased").GetComponent("Label");
		unicornPurchaseLabel = (Label) GameObject.Find ("unicornNotificationPurchased").GetComponent("Label");
		relifePurchaseLabel =(Label) GameObject.Find ("reLifeNotificationPurchased").GetComponent("Label");
		// The three toast prefs are stored in their active state on each load.
		PlayerPrefs.SetString("JumpToast","ActivateJumpToast");
		PlayerPrefs.SetString("hitToast","ActivatehitToast");
		PlayerPrefs.SetString("uniToast","ActivateuniToast");
		metroCircus=(Button) GameObject.Find ("metroCircusBtn").GetComponent("Button");
		xlMoto=(Button) GameObject.Find ("xlMotoBtn").GetComponent("Button");
		fishingCat=(Button) GameObject.Find ("fishingCatBtn").GetComponent("Button");
		cycleBoy=(Button) GameObject.Find ("cycleBoyBtn").GetComponent("Button");
		closeAppBtn=(Button) GameObject.Find ("closeAppBtn").GetComponent("Button");
		rateMeYes=(Button) GameObject.Find ("yes").GetComponent("Button");
		rateMeNo=(Button) GameObject.Find ("no").GetComponent("Button");
		rateMeLabel = (Label) GameObject.Find ("rateMeLabel").GetComponent("Label");
    	
		// Both values are read once per scene load; later writes to these prefs do not change the
		// fields.
		rateMeCnt = PlayerPrefs.GetInt("rateme");
		distance = PlayerPrefs.GetFloat("bestDistance");
	}
		/// <summary>
		/// Sets up and loads a display ad through AdController; it is called when Escape opens the
		/// exit screen.
		/// </summary>
		public void startIntersatialAd(){
		AdController.initAdWithSectionId("YOUR_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAd(false);
		
	}
	/// <summary>
	/// Yields one frame at a time until the banner plugin instance exists, then creates the banner
	/// once; the hide, show and destroy calls in Update rely on that instance.
	/// </summary>
	IEnumerator startBannerAd(){
		while(AdMobPluginBanner.instance == null){
			yield return 0;
		}
		AdMobPluginBanner.instance.CreateBannerAd();
		
	}
	
	// Update is called once per frame
	void Update () {
		// While its flag is set, each power bumps the shared Count once per frame and keeps its
		// purchased label on and its buy button off.
		if(magnetNotificationActivated){
			Count+=1;
			print("magnetLabelCount"+Count);
			magnetPurchaseLabel.Activate();
			buyMagnet.DeActivate();
		}
		if(fivexNotificationActivated){
			Count+=1;
			print("fivexNotificationActivated"+Count);
			fivexCoinPurchaseLabel.Activate();
			buy5xCoin.DeActivate();
		}
		if(sheildNotificationActivated){
			Count+=1;
			print("magnetLabelCount"+Count);
			sheildPurchaseLabel.Activate();
			buySheild.DeActivate();
		}
		if(reLifeNotificationActivated){
			Count+=1;
			print("magnetLabelCount"+Count);
			relifePurchaseLabel.Activate();
			buyreLife.DeActivate();
		}
		if(unicornNotificationActivated){
			Count+=1;
			print("magnetLabelCount"+Count);
			unicornPurchaseLabel.Activate();
			buyUniStart.DeActivate();
		}
		// Count is shared by all five flags, so with two flags set it moves by 2 per frame; any
		// count from 120 on clears every notice that is up.
		if(Count >= 120){
			// Clearing hides only the purchase notification label; the purchased label stays on,
			// so the item keeps showing as owned.
			if(magnetNotificationActivated){
				magnetNotificationActivated = false;
				Count = 0;
				magnetNotificationLabel.DeActivate();
			}
			
			if(fivexNotificationActivated){
				fivexNotificationActivated = false;
				Count = 0;
				fivexCoinNotificationLabel.DeActivate();
			}
			if(sheildNotificationActivated){
				sheildNotificationActivated = false;
				Count = 0;
				sheildNotificationLabel.DeActivate();
			}
			if(reLifeNotificationActivated){
				reLifeNotificationActivated = false;
				Count = 0;
				reLifeNotificationLabel.DeActivate();
			}
			if(unicornNotificationActivated){
				unicornNotificationActivated = false;
				Count = 0;
				unicornNotificationLabel.DeActivate();
			}
		}
		// Refreshed from the stored total every frame, so a balance written by a purchase branch
		// below is replaced by the stored value on the next frame.
		totalCoins.value=(int)PlayerPrefs.GetFloat("totalCollectedCoins");
		// First press shows the settings buttons, with mute shown only when the sound pref is not
		// "soundEnable"; the next press hides them all.
		if(settings.isHitReleased()){
			if(!active){
			active = true;
				activateSetting = true;
			about.Activate();
			sound.Activate();
			info.Activate();
			more.Activate();
			facebook.Activate();
			twitter.Activate();
			if(PlayerPrefs.GetString("sound").Equals("soundEnable")){
				mute.DeActivate();
			}else{
				mute.Activate();
			}
			
			
			}else if(active){
				activateSetting=false;
				about.DeActivate();
				sound.DeActivate();
				info.DeActivate();
				more.DeActivate();
				facebook.DeActivate();
				twitter.DeActivate();
				mute.DeActivate();
				active = false;
			}

			Debug.Log ("settings Clicked");}
		else if(sound.isHitReleased()){
			// The direction comes from the soundEnable field, not the sound pref; after a press
			// leaves it true, the mute label shows and GameAttribute receives "soundDisble".
			if(!soundEnable){
				soundEnable = true;
				mute.Activate();

				GameAttribute.instance.setSound("soundDisble");
			}else{
				soundEnable = false;
				mute.DeActivate();
				GameAttribute.instance.setSound("soundEnable");
			}
		}
		else if(about.isHitReleased()){
			// About and help open full-screen overlays: the banner is hidden, the menu buttons are
			// switched off and a flag is set, so Escape knows what to close.
			AdMobPluginBanner.instance.hideBannerView();
			aboutUsScreen.Activate();
			overlay.Activate();
			home.Activate();
			about.DeActivate();
			sound.DeActivate();
			info.DeActivate();
			play.DeActivate();
			activateAboutUsScreen = true;
			settings.DeActivate();
			facebook.DeActivate();
			twitter.DeActivate();
			more.DeActivate();
			mute.DeActivate();
			Debug.Log ("settings Clicked");

		}
		else if(info.isHitReleased()){	
			AdMobPluginBanner.instance.hideBannerView();
			overlay.Activate();
			HelpScreen.Activate();
			helpHome.Activate();
			about.DeActivate();
			sound.DeActivate();
			info.DeActivate();
			play.DeActivate();
			settings.DeActivate();
			facebook.DeActivate();
			more.DeActivate();
			twitter.DeActivate();
			activateInfoScreen=true;
			mute.DeActivate();
			
		}
		
		else if(helpHome.isHitReleased()){	
			// helpHome and home close the help and about screens, restore play and settings and
			// show the banner again; active is reset because the settings buttons were hidden when
			// the screen opened.
			AdMobPluginBanner.instance.showBannerAd();
			active = false;
			policyScreen.DeActivate();
			helpHome.DeActivate();
			HelpScreen.DeActivate();
			activateInfoScreen = false;
			play.Activate();
			overlay.DeActivate();
			settings.Activate();
			
		}
		else if(home.isHitReleased()){
			AdMobPluginBanner.instance.showBannerAd();
			active = false;
			home.DeActivate();
			overlay.DeActivate();
			aboutUsScreen.DeActivate();
			activateAboutUsScreen = false;
			play.Activate();
			settings.Activate();
			HelpScreen.DeActivate();
			
		}
		
		else if(play.isHitReleased()){
			// Play opens the shop rather than starting a run; checkStoreToActivateButtons chooses,
			// for each power, either the buy button or the purchased label from the stored prefs.
			active = false;
			overlay.Activate();
			back.Activate();
			play.DeActivate();
			settings.DeActivate();
			about.DeActivate();
			info.DeActivate();
			sound.DeActivate();
			settings.DeActivate();
			facebook.DeActivate();
			twitter.DeActivate();
			more.DeActivate();
			mute.DeActivate();
			headerShop.Activate();
			totalCoins.Activate();
			shopPlay.Activate();
			checkStoreToActivateButtons();
			activateShop=true;				
			AdMobPluginBanner.instance.hideBannerView();
		}
		else if(back.isHitReleased()){	
			// Undoes the play branch; the shop case of Escape repeats these same steps.
			AdMobPluginBanner.instance.showBannerAd();
			back.DeActivate();
			play.Activate();
			settings.Activate();
			checkStoreToDeActivateButtons();
			headerShop.DeActivate();
			shopPlay.DeActivate();
			totalCoins.DeActivate();
			overlay.DeActivate();
			activateShop=false;
		}
		else if(more.isHitReleased()){	
			// With device at its starting value of 0, the first branch runs.
			if(device == ANDROID){
				Application.OpenURL("https://play.google.com/store/search?q=syrivel");
			}else if(device == BLACKBERRY){
				Application.OpenURL("http://appworld.blackberry.com/webstore/vendor/20502/?lang=en&countrycode=IN");
			}else if(device == AMAZON){
				Application.OpenURL("http://www.amazon.com/s/ref=nb_sb_noss_1?url=search-alias%3Dmobile-apps&field-keywords=syrivel");
			}else if(device == NOKIA){
				Application.OpenURL("http://store.ovi.mobi/content/search?q=syrivel");
			}else if(device == SAMSUNG){
				Application.OpenURL("http://apps.samsung.com/mercury/topApps/search.as?mkt_keyword=syrivel");
			}
		}
		else if(facebook.isHitReleased()){	
			Application.OpenURL ("http://facebook.com/eoxysgames");
		}
		else if(twitter.isHitReleased()){	
			Application.OpenURL ("http://twitter.com/eoxysgames");
		}
		else if(shopPlay.isHitReleased()){	
			// The banner is destroyed before Application.LoadLevel replaces this scene with build
			// index 2.
			activateShop=false;
			AdMobPluginBanner.instance.destroy();
			Application.LoadLevel(2);
		}		
		else if(buyMagnet.isHitReleased()){	
			// Example: getCoins 1200 minus the magnet's 500 leaves 700, which goes to the NumLabel
			// and to GameAttribute.updateCoins; getCoins is then re-read from the pref, so later
			// checks use whatever updateCoins stored. The owned check sits inside this branch, so
			// pressing an owned magnet ends here and only logs.
			if(getCoins>=magnetCoin){
				if(PlayerPrefs.GetString("MagnetPower").Equals("DeActivated")){
				float getRemainingCoins=getCoins-magnetCoin;
				totalCoins.value=(int)getRemainingCoins;
				GameAttribute.instance.updateCoins(getRemainingCoins);
				getCoins=PlayerPrefs.GetFloat("totalCollectedCoins");
				GameAttribute.instance.setMagnetPower("Activated");
				magnetNotificationLabel.Activate();
				magnetNotificationActivated =true;
			}
			}
			Debug.Log ("1 Clicked");
		}
		else if(buy5xCoin.isHitReleased() && PlayerPrefs.GetString("coinPower").Equals("DeActivated")){	
			// For this and the shield, unicorn and relife buttons, the owned check is part of the
			// else-if condition, so pressing an owned power falls through to the later branches in
			// the chain.
			if(getCoins>=fiveCountCoin){
				if(!fiveCountPowerActivated){
				float getRemainingCoins=getCoins-fiveCountCoin;
				totalCoins.value=(int)getRemainingCoins;
				GameAttribute.instance.updateCoins(getRemainingCoins);
				getCoins=PlayerPrefs.GetFloat("totalCollectedCoins");
				GameAttribute.instance.setCoinPower("Activated");
					fivexCoinNotificationLabel.Activate();
					fivexNotificationActivated = true;
			}
			}
			Debug.Log ("2 Clicked");
		}
		else if(buySheild.isHitReleased() && PlayerPrefs.GetString("sheildPower").Equals("DeActivated")){	
			if(getCoins>=sheildCoin){
				if(!sheildPowerActivated){
				float getRemainingCoins=getCoins-sheildCoin;
				totalCoins.value=(int)getRemainingCoins;
				GameAttribute.instance.updateCoins(getRemainingCoins);
				getCoins=PlayerPrefs.GetFloat("totalCollectedCoins");
				GameAttribute.instance.setSheildPower("Activated");
				sheildNotificationLabel.Activate();
				sheildNotificationActivated =true;
			}
			}	
			Debug.Log ("3 Clicked");
			
		}
		else if(buyUniStart.isHitReleased()  && PlayerPrefs.GetString("uniStartPower").Equals("DeActivated")){	

			if(getCoins>=unicornCoin){
				
				float getRemainingCoins=getCoins-unicornCoin;
				totalCoins.value=(int)getRemainingCoins;
				GameAttribute.instance.updateCoins(getRemainingCoins);
				getCoins=PlayerPrefs.GetFloat("totalCollectedCoins");
				GameAttribute.instance.setStartUnicorn("Activated");
				unicornNotificationLabel.Activate();
				unicornNotificationActivated =true;
				
			}
			Debug.Log ("4 Clicked"+PlayerPrefs.GetString("uniStartPower"));
		} else if(metroCircus.isHitReleased()){	
			// Links to other titles shown on the exit screen; the SAMSUNG branch opens nothing.
			if(device == ANDROID){
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.Syrivel.subwayCircus&hl=en");
			}else if(device == BLACKBERRY){
				Application.OpenURL ("http://appworld.blackberry.com/webstore/content/59804305/?lang=en&countrycode=IN");
			}else if(device == AMAZON){
				Application.OpenURL ("http://www.amazon.com/Circus/dp/B00LTXUAT8/ref=sr_1_1?ie=UTF8&qid=1407244307&sr=8-1&keywords=metro+circus");
			}else if(device == NOKIA){
				Application.OpenURL ("http://store.ovi.mobi/content/search?q=561374");
			}else if(device == SAMSUNG){
			}
		}else if(cycleBoy.isHitReleased()){	
			if(device == ANDROID){
				Application.OpenURL ("https://play.google.com/store/apps/details?id=syrivel.cycleboy3d&hl=en");
			}else if(device == BLACKBERRY){
				Application.OpenURL ("http://appworld.blackberry.com/webstore/content/41346887/?lang=en&countrycode=IN");
			}else if(device == AMAZON){
				Application.OpenURL ("http://www.amazon.com/Cycle/dp/B00K1AUIN8");
			}else if(device == NOKIA){
				Application.OpenURL ("http://store.ovi.mobi/content/search?q=513934");
			}else if(device == SAMSUNG){
			}
		}else if(fishingCat.isHitReleased()){	
			if(device == ANDROID){
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.sample.fishingcat&hl=en");
			}else if(device == BLACKBERRY){
				Application.OpenURL ("http://appworld.blackberry.com/webstore/content/40558943/?lang=en&countrycode=IN");
			}else if(device == AMAZON){
				Application.OpenURL ("http://www.amazon.com/Cat-Holiday/dp/B00KHQC938");
			}else if(device == NOKIA){
				Application.OpenURL ("http://store.ovi.mobi/content/search?q=514841");
			}else if(device == SAMSUNG){
			}
			
		}else if(xlMoto.isHitReleased()){	
			if(device == ANDROID){
				Application.OpenURL ("https://play.google.com/store/apps/details?id=syrivel.racewithmoto&hl=en");
			}else if(device == BLACKBERRY){
				Application.OpenURL ("http://appworld.blackberry.com/webstore/content/58848890/?lang=en&countrycode=IN");
			}else if(device == AMAZON){
				Application.OpenURL ("http://www.amazon.com/Moto/dp/B00K1C7UO6");
			}else if(device == NOKIA){
				Application.OpenURL ("http://store.ovi.mobi/content/search?q=522603");
			}else if(device == SAMSUNG){
			}
		}else if(closeAppBtn.isHitReleased()){	
			Application.Quit();
		}
		else if(buyreLife.isHitReleased()  && PlayerPrefs.GetString("relifePower").Equals("DeActivated")){	
			if(getCoins>=reLifeCoin){
				if(!reLifeActivated){
				float getRemainingCoins=getCoins-reLifeCoin;
				totalCoins.value=(int)getRemainingCoins;
				GameAttribute.instance.updateCoins(getRemainingCoins);
				getCoins=PlayerPrefs.GetFloat("totalCollectedCoins");
				GameAttribute.instance.setRelife("Activated");
				reLifeNotificationLabel.Activate();
				reLifeNotificationActivated =true;
			}
			}
			Debug.Log ("5 Clicked");
		}else if(rateMeYes.isHitReleased()){	

			// Yes opens this game's store page for the device, and no quits the app.
			if(device == ANDROID){
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.syrivel.xlbravo");
			}else if(device == BLACKBERRY){
				Application.OpenURL ("http://appworld.blackberry.com/webstore/content/59804308/?lang=en&countrycode=IN");
			}else if(device == AMAZON){
				Application.OpenURL ("http://www.amazon.com/Bravo/dp/B00LURHE6U/ref=sr_pi_2sp_1_1?s=mobile-apps&ie=UTF8&qid=1407235208&sr=1-1&keywords=xl+bravo");
			}else if(device == NOKIA){
			}else if(device == SAMSUNG){
			}
			
		}else if(rateMeNo.isHitReleased()){	
			Application.Quit();
		}
		else if(Input.GetKeyUp(KeyCode.Escape)){
			// Escape closes the first open screen in this order: shop, help, about. If the exit or
			// rate screen is already up it quits; otherwise it may show the rate prompt, then
			// close settings, then open the exit screen, and it quits as a last resort.
			if (activateShop){
				AdMobPluginBanner.instance.showBannerAd();
				back.DeActivate();
				play.Activate();
				settings.Activate();
				checkStoreToDeActivateButtons();
				headerShop.DeActivate();
				shopPlay.DeActivate();
				totalCoins.DeActivate();
				overlay.DeActivate();
				activateShop=false;
			}
			else if(activateInfoScreen){
				AdMobPluginBanner.instance.showBannerAd();
				active = false;
				policyScreen.DeActivate();
				helpHome.DeActivate();
				HelpScreen.DeActivate();
				activateInfoScreen = false;
				play.Activate();
				overlay.DeActivate();
				settings.Activate();
				
			}else if(activateAboutUsScreen){
				AdMobPluginBanner.instance.showBannerAd();
				active = false;
				home.DeActivate();
				overlay.DeActivate();
				aboutUsScreen.DeActivate();
				activateAboutUsScreen = false;
				play.Activate();
				settings.Activate();
				HelpScreen.DeActivate();
			}else if(activateExitScreen || activateRateMeScreen){
				activateExitScreen=false;
				Application.Quit();
				
			}else if(distance > 500 && (rateMeCnt <= 3) && device != NOKIA){
				// Example: a stored count of 3 and a best distance of 620 show the prompt and
				// store 4, so on the next scene load rateMeCnt reads 4 and this branch is skipped.
				// Within one load the field stays at 3, but activateRateMeScreen makes the next
				// Escape quit.
				activateRateMeScreen = true;
				int cnt = rateMeCnt+1;
				PlayerPrefs.SetInt("rateme",cnt);
				rateMeYes.Activate();
				rateMeNo.Activate();
				rateMeLabel.Activate();
				play.DeActivate();
				settings.DeActivate();
			
				
			}else if(activateSetting){
				// Reached only when no rate prompt applies, so with a qualifying distance Escape
				// shows the prompt even while settings are open.
				activateSetting=false;
				active = false;
				about.DeActivate();
				sound.DeActivate();
				info.DeActivate();
				more.DeActivate();
				facebook.DeActivate();
				twitter.DeActivate();
				mute.DeActivate();
			}
			else if(!activateExitScreen && device != NOKIA){
				// Opens the exit screen with links to other titles and loads the display ad; the
				// next Escape then takes the quit branch for an open exit screen.
				activateExitScreen = true;
				startIntersatialAd();
				exitlabel.Activate();
				play.DeActivate();
				settings.DeActivate();
				metroCircus.Activate();
				cycleBoy.Activate();
				fishingCat.Activate();
				xlMoto.Activate();
				closeAppBtn.Activate();
			}
			
			else{
				// Reached only when device is NOKIA and no other screen is open.
				Application.Quit();
				AdMobPluginBanner.instance.destroy();
			}
		}
	}
	
	/* Check the store value saved in the player preference and activate the buys accordingly */
	public void checkStoreToActivateButtons(){
			// Runs when the shop opens: any stored value other than "DeActivated" counts as owned
			// and shows the purchased label instead of the buy button. Because Start stores
			// "DeActivated" for all five, a power shows as owned only if its pref is changed after
			// Start.
			if(PlayerPrefs.GetString("relifePower").Equals("DeActivated")){
				buyreLife.Activate();
				
			}else{
				relifePurchaseLabel.Activate();
				relifePurchaseLabel.initialDelay =0 ;
			}
			
			
			if(PlayerPrefs.GetString("uniStartPower").Equals("DeActivated")){
				buyUniStart.Activate();
				
			}else{
				unicornPurchaseLabel.Activate();
				unicornPurchaseLabel.initialDelay = 0 ;
	
			}
			
			if(PlayerPrefs.GetString("sheildPower").Equals("DeActivated")){
				buySheild.Activate();
				
			}else{
				sheildPurchaseLabel.Activate();
				sheildPurchaseLabel.initialDelay =0 ;
			
			}
			
			
			if(PlayerPrefs.GetString("coinPower").Equals("DeActivated")){
				buy5xCoin.Activate();
				
			}else{
				fivexCoinPurchaseLabel.Activate();
				fivexCoinPurchaseLabel.initialDelay =0 ;
			}
			if(PlayerPrefs.GetString("MagnetPower").Equals("DeActivated")){
				buyMagnet.Activate();
				
			}else{
				magnetPurchaseLabel.Activate();
				magnetPurchaseLabel.initialDelay =0 ;
			
			}
			
	}/* Check the store value saved in the player preference and deactivate the buys accordingly */
	/// <summary>
	/// The prefs are read again here rather than remembered from opening, so a power whose pref
	/// changed while the shop was open has its purchased label hidden rather than its buy button.
	/// </summary>
	public void checkStoreToDeActivateButtons(){
			if(PlayerPrefs.GetString("relifePower").Equals("DeActivated")){
				buyreLife.DeActivate();
			}else{
				relifePurchaseLabel.DeActivate();
			}
			
			
			if(PlayerPrefs.GetString("uniStartPower").Equals("DeActivated")){
				buyUniStart.DeActivate();
			}else{
				unicornPurchaseLabel.DeActivate();
			}
			
			if(PlayerPrefs.GetString("sheildPower").Equals("DeActivated")){
				buySheild.DeActivate();
			}else{
				sheildPurchaseLabel.DeActivate();
			}
			
			
			if(PlayerPrefs.GetString("coinPower").Equals("DeActivated")){
				buy5xCoin.DeActivate();
			}else{
				fivexCoinPurchaseLabel.DeActivate();
			}
			if(PlayerPrefs.GetString("MagnetPower").Equals("DeActivated")){
				buyMagnet.DeActivate();
			}else{
				magnetPurchaseLabel.DeActivate();
			}
			
	}
	
}
