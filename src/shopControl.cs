/*
 * Runs a shop screen where coins are spent on five powers. Start looks up UI components by object
 * name, caches the coin balance from PlayerPrefs, and then calls checkStoreToActivateButtons. That
 * method shows either a buy button or a "purchased" label for each power, based on its stored
 * string. Each frame, Update refreshes the coin display, handles at most one purchase through an
 * else-if chain, records the power through GameAttribute.instance and starts a notification.
 * Notification flags keep the purchased label shown until a shared frame counter reaches 120.
 */
using UnityEngine;

public class shopControl : MonoBehaviour {
	private Label overlay;
	private Button buyMagnet;
	private Button buy5xCoin;
	private Button buyUniStart;
	private Button buyreLife;
	private Button buySheild;
	private Button shopPlay;
	private Label headerShop;
	private NumLabel totalCoins;
	/// <summary>
	/// This is a cached balance, read in Start and re-read after each purchase. Affordability
	/// checks compare prices against this cache, not against the live PlayerPrefs value that Update
	/// displays.
	/// </summary>
	private float getCoins;
	private GameAttribute gm;
	/// <summary>
	/// Prices in coins. A purchase needs getCoins to be at least the price.
	/// </summary>
	private int magnetCoin = 500;
	private int fiveCountCoin = 1000;
	private int sheildCoin = 1500;
	private int unicornCoin=2500;
	private int reLifeCoin = 5000;
	private bool magnetPowerActivated;
	private bool fiveCountPowerActivated;
	private bool sheildPowerActivated;
	private bool reLifeActivated;
	private AsyncOperation async;
	private Label magnetNotificationLabel;
	private Label fivexCoinNotificationLabel;
	private Label sheildNotificationLabel;
	private Label reLifeNotificationLabel;
	private Label unicornNotificationLabel;

	private Label magnetPurchaseLabel;
	private Label fivexCoinPurchaseLabel;
	private Label sheildPurchaseLabel;
	private Label unicornPurchaseLabel;
	private Label relifePurchaseLabel;


	/// <summary>
	/// These are set by a purchase. While one is true, Update re-activates its purchased label,
	/// deactivates its buy button and advances Count every frame.
	/// </summary>
	private bool magnetNotificationActivated;
	private bool fivexNotificationActivated;
	private bool sheildNotificationActivated;
	private bool reLifeNotificationActivated;
	private bool unicornNotificationActivated;
	/// <summary>
	/// Count is one counter shared by all five notifications. It grows by one for each active flag
	/// per frame, so two active flags reach 120 in 60 frames.
	/// </summary>
	private int Count;
	// Use this for initialization
	void Start () {
		// Each named object must exist and be active when Start runs. Otherwise GameObject.Find
		// returns null and the GetComponent call throws.
		buyMagnet = (Button)GameObject.Find ("buyMagnet").GetComponent ("Button");
		buy5xCoin = (Button)GameObject.Find ("buy5xCoin").GetComponent ("Button");
		headerShop = (Label)GameObject.Find ("headerShop").GetComponent ("Label");
		buyUniStart = (Button)GameObject.Find ("buyUniStart").GetComponent ("Button");
		buyreLife = (Button)GameObject.Find ("buyreLife").GetComponent ("Button");
		buySheild = (Button)GameObject.Find ("buySheild").GetComponent ("Button");
		overlay = (Label)GameObject.Find ("header").GetComponent ("Label");
		totalCoins = (NumLabel)GameObject.Find ("totalCoinsOnShop").GetComponent ("NumLabel");
		shopPlay = (Button)GameObject.Find ("ShopPlayBtn").GetComponent ("Button");
		// Returns 0 if "totalCollectedCoins" has never been saved.
		getCoins = PlayerPrefs.GetFloat ("totalCollectedCoins");
		magnetNotificationLabel = (Label)GameObject.Find ("magnetNotification").GetComponent ("Label");
		fivexCoinNotificationLabel = (Label)GameObject.Find ("5xCoinNotification").GetComponent ("Label");
		sheildNotificationLabel = (Label)GameObject.Find ("sheildNotification").GetComponent ("Label");
		reLifeNotificationLabel = (Label)GameObject.Find ("reLifeNotification").GetComponent ("Label");
		unicornNotificationLabel = (Label)GameObject.Find ("unicornNotification").GetComponent ("Label");
		magnetPurchaseLabel = (Label)GameObject.Find ("magnetNotificationPurchased").GetComponent ("Label");
		fivexCoinPurchaseLabel = (Label)GameObject.Find ("fivexCoinNotificationPurchased").GetComponent ("Label");
		sheildPurchaseLabel = (Label)GameObject.Find ("sheildNotificationPurchased").GetComponent ("Label");
		unicornPurchaseLabel = (Label)GameObject.Find ("unicornNotificationPurchased").GetComponent ("Label");
		relifePurchaseLabel = (Label)GameObject.Find ("reLifeNotificationPurchased").GetComponent ("Label");
		// Called last because it uses the fields assigned above.
		checkStoreToActivateButtons ();
	}
	/// <summary>
	/// For each power, a stored value of exactly "DeActivated" shows the buy button. Any other
	/// value, including an unset key, shows the purchased label with initialDelay set to 0. The
	/// header and coin counter are always activated.
	/// </summary>
	public void checkStoreToActivateButtons(){
		headerShop.Activate ();
		totalCoins.Activate ();
		if (PlayerPrefs.GetString ("relifePower").Equals ("DeActivated")) {
			buyreLife.Activate ();
		}else{
			relifePurchaseLabel.Activate();
			relifePurchaseLabel.initialDelay=0;
		}
		if (PlayerPrefs.GetString ("uniStartPower").Equals ("DeActivated")) {
			buyUniStart.Activate ();
		} else {
			unicornPurchaseLabel.Activate ();
			unicornPurchaseLabel.initialDelay=0;
		}
		if (PlayerPrefs.GetString ("sheildPower").Equals ("DeActivated")) {
			buySheild.Activate ();
		} else {
			sheildPurchaseLabel.Activate ();
			sheildPurchaseLabel.initialDelay=0;
		}
		if (PlayerPrefs.GetString ("coinPower").Equals ("DeActivated")) {
			buy5xCoin.Activate ();
		} else {
			fivexCoinPurchaseLabel.Activate ();
			fivexCoinPurchaseLabel.initialDelay=0;
		}
		if (PlayerPrefs.GetString ("MagnetPower").Equals ("DeActivated")) {
			buyMagnet.Activate ();
		} else {
			magnetPurchaseLabel.Activate ();
			magnetPurchaseLabel.initialDelay=0;
		}
	}
	/// <summary>
	/// Mirrors checkStoreToActivateButtons by deactivating whichever of the two components that
	/// method would have shown for each power. It leaves the header and coin counter untouched.
	/// </summary>
	public void checkStoreToDeActivateButtons(){
	
				if (PlayerPrefs.GetString ("relifePower").Equals ("DeActivated")) {
						buyreLife.DeActivate ();
				} else {
						relifePurchaseLabel.DeActivate ();
				}
				if (PlayerPrefs.GetString ("uniStartPower").Equals ("DeActivated")) {
						buyUniStart.DeActivate ();
				} else {
						unicornPurchaseLabel.DeActivate ();
				}
				if (PlayerPrefs.GetString ("sheildPower").Equals ("DeActivated")) {
						buySheild.DeActivate ();
				} else {
						sheildPurchaseLabel.DeActivate ();
				}
				if (PlayerPrefs.GetString ("coinPower").Equals ("DeActivated")) {
						buy5xCoin.DeActivate ();
				} else {
						fivexCoinPurchaseLabel.DeActivate ();
				}
				if (PlayerPrefs.GetString ("MagnetPower").Equals ("DeActivated")) {
						buyMagnet.DeActivate ();
				} else {
						magnetPurchaseLabel.DeActivate ();
				}
		}
		
	// Update is called once per frame
	void Update () {
		// Truncates the stored float, so 1234.7 displays as 1234.
		totalCoins.value = (int)PlayerPrefs.GetFloat ("totalCollectedCoins");
		if(magnetNotificationActivated){
			Count++;
			print("magnetLabelCount"+Count);
			magnetPurchaseLabel.Activate();
			buyMagnet.DeActivate();
		}
		if(fivexNotificationActivated){
			Count++;
			print("fivexNotificationActivated"+Count);
			fivexCoinPurchaseLabel.Activate();
			buy5xCoin.DeActivate();
		}
		if(sheildNotificationActivated){
			Count++;
			print("magnetLabelCount"+Count);
			sheildPurchaseLabel.Activate();
			buySheild.DeActivate();
		}
		if(reLifeNotificationActivated){
			Count++;
			print("magnetLabelCount"+Count);
			relifePurchaseLabel.Activate();
			buyreLife.DeActivate();
		}
		if(unicornNotificationActivated){
			Count++;
			print("magnetLabelCount"+Count);
			unicornPurchaseLabel.Activate();
			buyUniStart.DeActivate();
		}
		// When Count reaches 120, every flag still set is cleared, its notification label is
		// hidden, and Count returns to 0.
		if (Count >= 120) {
				if (magnetNotificationActivated) {
					magnetNotificationActivated=false;
					Count=0;
					magnetNotificationLabel.DeActivate();
				}
				if(fivexNotificationActivated){
					fivexNotificationActivated=false;
					Count=0;
					fivexCoinNotificationLabel.DeActivate();
				}
				if(sheildNotificationActivated){
					sheildNotificationActivated=false;
					Count=0;
					sheildNotificationLabel.DeActivate();
				}
				if(reLifeNotificationActivated){
					reLifeNotificationActivated=false;
					Count=0;
					reLifeNotificationLabel.DeActivate();
				}
				if(unicornNotificationActivated){
					unicornNotificationActivated=false;
					Count=0;
					unicornNotificationLabel.DeActivate();
				}
		}
		// Only the first matching branch runs each frame, and Escape is checked only when no
		// earlier branch matched. The magnet branch is entered on any release, and its
		// stored-state check sits inside it. The other powers test their stored state in the
		// else-if condition, so a release on an owned power falls through to the next branch.
		if(buyMagnet.isHitReleased()){
			if(getCoins >= magnetCoin && PlayerPrefs.GetString ("MagnetPower").Equals ("DeActivated")){
				// For example, with getCoins 1200 and a magnet price of 500, coinsLeft is 700.
				// That value is shown and passed to updateCoins, then getCoins is re-read from
				// PlayerPrefs rather than set to coinsLeft.
				float coinsLeft = getCoins - magnetCoin;
				totalCoins.value=(int)coinsLeft;
				GameAttribute.instance.updateCoins(coinsLeft);
				getCoins = PlayerPrefs.GetFloat ("totalCollectedCoins");
				// Stores "Activated". Because this is not "DeActivated",
				// checkStoreToActivateButtons will show the purchased label, and this branch's
				// stored-state check blocks buying again.
				GameAttribute.instance.setMagnetPower ("Activated");
				magnetNotificationLabel.Activate();
				magnetNotificationActivated=true;

			}
			Debug.Log("1 Clicked");
		}
		else if(buy5xCoin.isHitReleased() && PlayerPrefs.GetString ("coinPower").Equals ("DeActivated")){
			if(getCoins >= fiveCountCoin && !fiveCountPowerActivated){
				float coinsLeft = getCoins - fiveCountCoin;
				totalCoins.value=(int)coinsLeft;
				GameAttribute.instance.updateCoins(coinsLeft);
				getCoins = PlayerPrefs.GetFloat ("totalCollectedCoins");
				GameAttribute.instance.setCoinPower ("Activated");
				fivexCoinNotificationLabel.Activate();
				fivexNotificationActivated=true;
			}
			Debug.Log("2 Clicked");
		}
		else if(buySheild.isHitReleased() && PlayerPrefs.GetString ("sheildPower").Equals ("DeActivated")){
			if(getCoins >= sheildCoin && !sheildPowerActivated){
				float coinsLeft = getCoins - sheildCoin;
				totalCoins.value=(int)coinsLeft;
				GameAttribute.instance.updateCoins(coinsLeft);
				getCoins = PlayerPrefs.GetFloat ("totalCollectedCoins");
				GameAttribute.instance.setSheildPower ("Activated");
				sheildNotificationLabel.Activate();
				sheildNotificationActivated=true;
			}
			Debug.Log("3 Clicked");
		}
		else if(buyUniStart.isHitReleased() && PlayerPrefs.GetString ("uniStartPower").Equals ("DeActivated")){
			// Unlike the other powers, the unicorn purchase checks no local flag, only the balance
			// and the stored state.
			if(getCoins >= unicornCoin){
				float coinsLeft = getCoins - unicornCoin;
				totalCoins.value=(int)coinsLeft;
				GameAttribute.instance.updateCoins(coinsLeft);
				getCoins = PlayerPrefs.GetFloat ("totalCollectedCoins");
				GameAttribute.instance.setStartUnicorn ("Activated");
				unicornNotificationLabel.Activate();
				unicornNotificationActivated=true;
			}
			Debug.Log("4 Clicked"+PlayerPrefs.GetString ("uniStartPower"));
		}
		else if(buyreLife.isHitReleased() && PlayerPrefs.GetString ("relifePower").Equals ("DeActivated")){
			if(getCoins >= reLifeCoin && !reLifeActivated){
				float coinsLeft = getCoins - reLifeCoin;
				totalCoins.value=(int)coinsLeft;
				GameAttribute.instance.updateCoins(coinsLeft);
				getCoins = PlayerPrefs.GetFloat ("totalCollectedCoins");
				GameAttribute.instance.setRelife ("Activated");
				reLifeNotificationLabel.Activate();
				reLifeNotificationActivated=true;
				}
			Debug.Log("5 Clicked");
			}
		else if(Input.GetKeyUp(KeyCode.Escape)){
			// Escape returns to the scene at build index 1.
			Application.LoadLevel(1);
		}
	}
}
