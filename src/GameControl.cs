/*
 * Runs the in-level UI for a Unity scene. Start looks up every button, label and number display by
 * scene name, and Update polls them each frame. GameAttribute.instance is the shared state: other
 * code sets flags such as gameOver, Unicorn, activateRelife and the toast flags. Update reacts by
 * showing or hiding widgets, starting power-ups, pausing through Time.timeScale, and restarting
 * the run in place or loading a scene. Banner ads are destroyed before each scene change and
 * requested again on retry, and an interstitial is requested on quitting and on opening the shop.
 */
using UnityEngine;
using System.Collections;

public class GameControl : MonoBehaviour {
	/// <summary>
	/// Scene load started by ReloadGame, kept so the coroutine can poll isDone and progress until
	/// the load finishes.
	/// </summary>
	AsyncOperation async;
	private bool paint;
	private float percentCount = 0;

	public bool previewProgressBar = false;
	public bool useShowPercent = false;
	public Texture2D textureProgressBar_Frame;
	public Texture2D textureProgressBar_Color;
	public Rect rect_progressbar;
	public Rect rect_percent_text;
	private Platformer2DUserControl UserControl;
	private Gun gunControl;
	/// <summary>
	/// Static, so it outlives scene reloads. Game-over retries step it upward and wrap it to 0 once
	/// it passes 3, so from 1 it goes 2, 3, then 0; quitting from pause sets it to 0.
	/// </summary>
	public static int bannerRefreshCnt = 1;
	private pauseButton pauseBtn;
	private pauseButton retry;
	private pauseButton resume;
	private pauseButton quit;

	private pauseLabel pauseScreenOverlay;

	private Button GameOverRetry;
	private Button GameOverQuit;
	private Label GameOverBgOverLay;
	private Button jump;
	private Button hit;
	private Button uniJump;
	private Button uniHit;
	private NumLabel distance;
	private NumLabel Coins;
	private NumLabel bestDistance;
	private NumLabel totalCoins;
	/// <summary>
	/// Best distance read once in Start; Update compares the live distance against it but never
	/// refreshes it.
	/// </summary>
	private float getDistance;

	private Button activateMagnet;
	private Button activateFivex;
	private Button activateSheild;
	private Label coinSymbol;
	private pauseLabel relifeLabel;

	private Button shop;
	/// <summary>
	/// True while the shop is open after a game over; it keeps the game-over panel and the power-up
	/// buttons from being shown again on each frame.
	/// </summary>
	private bool shopActivate;
	private bool pauseActivate;
	private Button shopPlay;

	private pauseButton reLifeBtn;
	private pauseButton reLifeCancel;
	private bool cancelPressed;
	private pauseLabel restartLoadScene;
	/// <summary>
	/// Latch so the game-over numbers are filled in once per game over instead of on every frame;
	/// Start and the game-over retry arm it.
	/// </summary>
	private bool setCoin = false;

	private Label jumpToast;
	private Label hitToast;
	private Label uniCornToast;

	/// <summary>
	/// Frames each toast has been shown. A toast is hidden after 150 frames, about 2.5 seconds at
	/// 60 frames per second, so its duration follows the frame rate rather than time.
	/// </summary>
	private int jumpLabelCount=0;
	private int hitLabelCount=0;
	private int unicornLabelCount=0;
	private GameObject character;

	public static bool loadBannerAd = true;

	/// <summary>
	/// Looks up each widget by GameObject name and casts the component fetched by type name. Every
	/// one of these objects must exist and be active in the scene, because GameObject.Find only
	/// finds active objects and a missing one makes the chained GetComponent call throw.
	/// </summary>
	private void Start () {
		character = GameObject.Find ("2D Character");
		UserControl = GameObject.Find ("2D Character").GetComponent<Platformer2DUserControl> ();
		gunControl = GameObject.Find ("Gun").GetComponent<Gun> ();
		pauseBtn = (pauseButton)GameObject.Find ("pause").GetComponent ("pauseButton");
		retry = (pauseButton)GameObject.Find ("retry").GetComponent ("pauseButton");
		resume = (pauseButton)GameObject.Find ("resume").GetComponent ("pauseButton");
		quit = (pauseButton)GameObject.Find ("quit").GetComponent ("pauseButton");
		pauseScreenOverlay = (pauseLabel)GameObject.Find ("pauseScreenOverlay").GetComponent ("pauseLabel");
		restartLoadScene = (pauseLabel)GameObject.Find ("restartLoadScene").GetComponent ("pauseLabel");
		GameOverRetry = (Button)GameObject.Find ("GameOverRetry").GetComponent ("Button");
		GameOverQuit = (Button)GameObject.Find ("GameOverQuit").GetComponent ("Button");
		GameOverBgOverLay = (Label)GameObject.Find ("GameOverBgOverLay").GetComponent ("Label");
		jump = (Button)GameObject.Find ("jump").GetComponent ("Button");
		hit = (Button)GameObject.Find ("hit").GetComponent ("Button");
		uniJump = (Button)GameObject.Find ("uniJump").GetComponent ("Button");
		uniHit = (Button)GameObject.Find ("uniHit").GetComponent ("Button");
		distance = (NumLabel)GameObject.Find ("currentDistance").GetComponent ("NumLabel");
		Coins = (NumLabel)GameObject.Find ("currentCoins").GetComponent ("NumLabel");
		bestDistance = (NumLabel)GameObject.Find ("bestDistance").GetComponent ("NumLabel");
		totalCoins = (NumLabel)GameObject.Find ("totalCoins").GetComponent ("NumLabel");
		coinSymbol = (Label)GameObject.Find ("coinSymbol").GetComponent ("Label");
		activateMagnet = (Button)GameObject.Find("activateMagnet").GetComponent ("Button");
		activateFivex = (Button)GameObject.Find("activateFivex").GetComponent ("Button");
		activateSheild = (Button)GameObject.Find ("activateSheild").GetComponent ("Button");
		shop = (Button)GameObject.Find ("GameOverShop").GetComponent ("Button");
		relifeLabel= (pauseLabel)GameObject.Find ("relifeLabel").GetComponent ("pauseLabel");
		shopPlay = (Button)GameObject.Find ("ShopPlayBtn").GetComponent ("Button");
		getDistance = PlayerPrefs.GetFloat ("bestDistance");
		reLifeBtn = (pauseButton)GameObject.Find ("reLifeBtn").GetComponent("pauseButton");
		reLifeCancel = (pauseButton)GameObject.Find ("reLifeCancel").GetComponent ("pauseButton");
		jumpToast=(Label)GameObject.Find("jumpToast").GetComponent ("Label");
		hitToast=(Label)GameObject.Find("hitToast").GetComponent ("Label");
		uniCornToast=(Label)GameObject.Find("unicornTransferToast").GetComponent ("Label");

		// cancelPressed stays true for the rest of this run, so the revive offer is not shown
		// again after one cancel. An in-place retry clears it for the new run.
		cancelPressed = false;
		// Arms the one-time fill of the game-over numbers for the first game over of this run.
		setCoin = true;


		// Hides the loading label at each scene start; ReloadGame shows it again.
		restartLoadScene.DeActivate ();
		// A banner is requested on every scene start, and again on each in-place retry after the
		// old one is destroyed.
		StartCoroutine (StartBannerAd ());
	}
		
	void OnGUI() {
	
	}
	/// <summary>
	/// Reloads the current scene asynchronously for the shop's play button. The loading label stays
	/// visible until the new scene replaces this object, and progress is printed every frame.
	/// </summary>
	private IEnumerator ReloadGame()
	{
		async = Application.LoadLevelAsync (Application.loadedLevel);
		restartLoadScene.Activate ();
		while (!async.isDone) {
			print("prog="+async.progress);

			yield return null;
		}
		print("Completed");
	}
	/// <summary>
	/// Blocks run in a fixed order, so later blocks see flags that earlier ones changed in the same
	/// frame. For example, a game-over retry clears gameOver before the game-over panel block runs,
	/// so that panel is not shown again.
	/// </summary>
	void Update (){
		// Keeps the toast up and counts frames for as long as the flag is set; callToast sets it.
		if (GameAttribute.instance.activateJumpToast) {
			print ("Hai im n update");
			jumpLabelCount++;
			jumpToast.Activate ();
		}
		// Reaching exactly 150 ends the toast: the counter resets, the flag clears so counting
		// stops, and GameAttribute is handed the deactivated state.
		if (jumpLabelCount == 150) {
			jumpLabelCount=0;
			GameAttribute.instance.activateJumpToast = false;
			jumpToast.DeActivate ();
			GameAttribute.instance.setJumpToast ("DeActivateJumpToast");
		}
		if (GameAttribute.instance.activateHitToast) {
			hitLabelCount++;
			hitToast.Activate ();
		}
		if (hitLabelCount == 150) {
			hitLabelCount=0;
			GameAttribute.instance.activateHitToast = false;
			hitToast.DeActivate ();
			GameAttribute.instance.setHitToast("DeActivatehitToast");
		}
		if (GameAttribute.instance.activateUniToast) {
			print ("GameAttribute.instance.powerUpTransformEn" + GameAttribute.instance.powerUpTransformEn);
			unicornLabelCount++;
			uniCornToast.Activate ();
		}
		if (unicornLabelCount == 150) {
			unicornLabelCount=0;
			GameAttribute.instance.activateUniToast = false;
			uniCornToast.DeActivate ();
			GameAttribute.instance.setuniToast("DeActivateuniToast");
		}

		// Outside game over exactly one pair of controls is visible, either the unicorn pair or
		// the normal one. During game over neither branch runs, and the game-over block hides both
		// pairs.
		if (GameAttribute.instance.Unicorn && !GameAttribute.instance.gameOver) {
			uniJump.Activate ();
			uniHit.Activate ();

			jump.DeActivate ();
			hit.DeActivate ();
		} else if (!GameAttribute.instance.Unicorn && !GameAttribute.instance.gameOver) {
			jump.Activate ();
			hit.Activate ();
			uniJump.DeActivate ();
			uniHit.DeActivate ();

		}
		// getDistance is fixed at Start, so once the run reaches the stored best, saveDist is
		// called on every following frame of the run.
		if (GameAttribute.instance.distance >= getDistance) {
			GameAttribute.instance.saveDist ();
		}
		// The offer stays up while GameAttribute asks for a revive and no cancel has been
		// recorded, either in GameAttribute or locally. The pause button is hidden so it cannot be
		// used during the offer.
		if (GameAttribute.instance.activateRelife && !GameAttribute.instance.reLifeCanceled && !cancelPressed) {

			relifeLabel.Activate ();
			reLifeBtn.Activate ();
			reLifeCancel.Activate ();

			pauseBtn.DeActivate ();
		}
		// Accepting hands the revive back to GameAttribute through checkForLife and clears the
		// request, so the offer block above stops showing it.
		if (reLifeBtn.isHitReleased ()) {

			GameAttribute.instance.checkForLife = true;
			GameAttribute.instance.activateRelife = false;
			GameAttribute.instance.setRelife ("DeActivated");

			reLifeBtn.DeActivate ();
			reLifeCancel.DeActivate ();
			relifeLabel.DeActivate ();
			pauseBtn.Activate ();

			// The time-scale toggle used by every button turns 1 into 0 and any other value into
			// 1, so each button depends on the scale the previous step left.
			if (Time.timeScale == 1) {
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
			}
		}
		// Cancelling sets both the GameAttribute flag and the local cancelPressed, so the offer
		// block stays off for this run. Unlike accepting, this path does not reactivate the pause
		// button.
		if (reLifeCancel.isHitReleased ()) {
			GameAttribute.instance.reLifeCanceled = true;
			GameAttribute.instance.activateRelife = false;
			cancelPressed = true;
			reLifeBtn.DeActivate ();
			reLifeCancel.DeActivate ();
			relifeLabel.DeActivate ();
			if (Time.timeScale == 1) {
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
			}
		}
		// Stored power-ups can be triggered only during play, not in the shop or on the game-over
		// screen.
		if(!shopActivate && !GameAttribute.instance.gameOver){
			// A power-up button appears while its PlayerPrefs key reads "Activated". Pressing it
			// turns the power on in GameAttribute, hides the button and hands GameAttribute the
			// "DeActivated" state.
			if (PlayerPrefs.GetString ("MagnetPower").Equals ("Activated")) {
				activateMagnet.Activate ();
			}
			if (activateMagnet.isHitReleased ()) {
				GameAttribute.instance.powerUpMagnetEn = true;
				activateMagnet.DeActivate();
				GameAttribute.instance.setMagnetPower ("DeActivated");
			}
			if (PlayerPrefs.GetString ("sheildPower").Equals ("Activated")) {
				activateSheild.Activate ();
			}
			if (activateSheild.isHitReleased ()) {
				activateSheild.DeActivate ();
				GameAttribute.instance.setSheildPower ("DeActivated");
				GameAttribute.instance.ShieldPower = true;
			}
			if (PlayerPrefs.GetString ("coinPower").Equals ("Activated")) {
				activateFivex.Activate ();
			}
			if (activateFivex.isHitReleased ()) {
				activateFivex.DeActivate ();
				GameAttribute.instance.powerUp2xEn = true;
				GameAttribute.instance.setCoinPower ("DeActivated");
			}
			//when game is not in shopactivate and gameOver condition
		}
		//pause button clicked
		if(pauseBtn.isHitReleased()){
			// pauseActivate is set here and cleared on resume; the toggle below moves a running
			// game from 1 to 0.
			pauseActivate = true;
			pauseBtn.DeActivate ();
			retry.Activate ();
			resume.Activate ();
			quit.Activate ();
			pauseScreenOverlay.Activate ();
			if (Time.timeScale == 1) {
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
			}
		}
		// Retry from the pause screen rebuilds the banner and toggles time back. It then resets
		// the run in place while the character still exists, or reloads the whole scene otherwise.
		if(retry.isHitReleased()){
			//retry button in pause click
			if (AdMobPluginBanner.instance != null) {
				AdMobPluginBanner.instance.destroy ();
			}
			StartCoroutine (StartBannerAd ());
			if (Time.timeScale == 1) {
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
			}
			// The in-place reset avoids a scene load. Coins and distance are zeroed so the
			// best-distance check and the game-over numbers start from the new run.
			if (character != null) {
				GameAttribute.instance.bgWorldReset = true;
				character.GetComponent<SpriteRenderer> ().enabled = true;
				character.GetComponent<PlatformerCharacter2D> ().enabled=true;
				character.GetComponent<Platformer2DUserControl> ().enabled=true;
				PlayerHealth.instance.Reset ();
				GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothCamera2D> ().enabled = true;
				PlatformerCharacter2D.instance.Reset ();
				SmoothCamera2D.instance.Reset ();
				GameAttribute.instance.coin = 0;
				GameAttribute.instance.distance = 0;
				pauseBtn.Activate ();
				retry.DeActivate ();
				resume.DeActivate ();
				quit.DeActivate ();
				pauseScreenOverlay.DeActivate ();
			} else {
				Application.LoadLevel (Application.loadedLevel);
			}
		}
		if (resume.isHitReleased ()) {
			//resume button in pause screen
			if (Time.timeScale == 1) {
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
			}
			pauseActivate = false;
			retry.DeActivate ();
			resume.DeActivate ();
			quit.DeActivate ();
			pauseBtn.Activate ();
			pauseScreenOverlay.DeActivate ();
		}
		if (quit.isHitReleased ()) {
			//quit button in pause screen
			if (Time.timeScale == 1) {
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
			}
			bannerRefreshCnt = 0;
			if (AdMobPluginBanner.instance != null) {
				AdMobPluginBanner.instance.destroy ();
			}
			startIntersatial ();
			Application.LoadLevel(0);
		}
		// Checked only during game over. gameOver is cleared first, so the game-over panel block
		// later in this same Update does not show the panel again.
		if (GameOverRetry.isHitReleased () && GameAttribute.instance.gameOver) {
			//retry button in gameOver click
			GameAttribute.instance.gameOver = false;
			if (AdMobPluginBanner.instance != null) {
				AdMobPluginBanner.instance.destroy ();
			}
			StartCoroutine (StartBannerAd ());
			// Re-arms the once-per-game-over fill and clears the local revive cancel for the new
			// run.
			setCoin = true;
			cancelPressed = false;
			if (character != null) {
				GameAttribute.instance.bgWorldReset = true;
				character.GetComponent<SpriteRenderer> ().enabled = true;
				character.GetComponent<PlatformerCharacter2D> ().enabled=true;
				character.GetComponent<Platformer2DUserControl> ().enabled=true;
				PlayerHealth.instance.Reset ();
				GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothCamera2D> ().enabled = true;
				// Besides the steps of the pause retry, this path also re-enables the clouds
				// animation and the life display's FollowPlayer script.
				GameObject.Find ("Clouds").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("UI_life Display").GetComponent <FollowPlayer>().enabled = true;
				PlatformerCharacter2D.instance.Reset ();
				SmoothCamera2D.instance.Reset ();
				GameAttribute.instance.coin = 0;
				GameAttribute.instance.distance = 0;
				shop.DeActivate ();
				GameOverRetry.DeActivate ();
				GameOverQuit.DeActivate ();
				GameOverBgOverLay.DeActivate ();
				distance.DeActivate ();
				Coins.DeActivate ();
				bestDistance.DeActivate ();
				totalCoins.DeActivate ();


				// Both control pairs are activated here; the Unicorn check at the top of the next
				// Update hides the pair that does not apply.
				pauseBtn.Activate ();
				jump.Activate ();
				hit.Activate ();
				uniJump.Activate ();
				uniHit.Activate ();
			} else {
				Application.LoadLevel (Application.loadedLevel);
			}
			// Counts retries: starting from 1 it goes 2, 3, then 4 exceeds the limit and wraps to
			// 0.
			bannerRefreshCnt++;
			if (bannerRefreshCnt > 3) {
				bannerRefreshCnt = 0;
			}
		}
		// Runs on every frame of a game over while the shop is closed, so the panel and stats are
		// reactivated each frame and the play controls stay hidden.
		if (GameAttribute.instance.gameOver && !shopActivate) {
			// setCoins is called before the totals are read back from PlayerPrefs. The float
			// values are cast to int, so a distance of 123.9 shows as 123.
			if(setCoin){
				setCoin=false;
				GameAttribute.instance.setCoins ();
				distance.value=(int)GameAttribute.instance.distance;
				Coins.value=(int)GameAttribute.instance.coin;
				bestDistance.value=(int)PlayerPrefs.GetFloat("bestDistance");
				totalCoins.value=(int)PlayerPrefs.GetFloat("totalCollectedCoins");
			}
			shop.Activate ();
			GameOverRetry.Activate ();
			GameOverQuit.Activate ();
			GameOverBgOverLay.Activate ();
			distance.Activate ();
			Coins.Activate ();
			bestDistance.Activate ();
			totalCoins.Activate ();

			pauseBtn.DeActivate();
			jump.DeActivate ();
			hit.DeActivate ();
			uniJump.DeActivate ();
			uniHit.DeActivate ();
		}
		if (GameOverQuit.isHitReleased () && GameAttribute.instance.gameOver) {
			// Unlike the quit from pause, this path touches neither Time.timeScale nor
			// bannerRefreshCnt.
			if (AdMobPluginBanner.instance != null) {
				AdMobPluginBanner.instance.destroy ();
			}
			GameAttribute.instance.gameOver = false;
			startIntersatial ();
			Application.LoadLevel (0);

		}
		// Power-up buttons are hidden on every game-over frame, and the block above that could
		// show them is skipped while gameOver is set.
		if (GameAttribute.instance.gameOver) {
			activateFivex.DeActivate ();
			activateMagnet.DeActivate ();
			activateSheild.DeActivate ();
		}
		//shop button click
		if (shop.isHitReleased ()) {
			// Opening the shop hides the whole game-over panel and every control, and shopActivate
			// keeps the game-over block from showing them again. A shopControl must sit on an
			// object named "shop".
			startIntersatial ();
			shopActivate = true;
			if (AdMobPluginBanner.instance != null) {
				AdMobPluginBanner.instance.destroy ();
			}
			shop.DeActivate ();
			GameOverRetry.DeActivate ();
			GameOverQuit.DeActivate ();
			GameOverBgOverLay.DeActivate ();
			distance.DeActivate ();
			Coins.DeActivate ();
			totalCoins.DeActivate ();
			bestDistance.DeActivate ();
			pauseBtn.DeActivate();
			jump.DeActivate ();
			hit.DeActivate ();
			uniJump.DeActivate ();
			uniHit.DeActivate ();
			shopPlay.Activate ();
			GameObject.Find ("shop").GetComponent<shopControl>().enabled=true;
		}
		//shop play button reloads the game
		if (shopPlay.isHitReleased ()) {
			// Leaving the shop reloads the level asynchronously instead of resetting in place, so
			// every object of this scene is rebuilt from the loaded level.
			if (AdMobPluginBanner.instance != null) {
				AdMobPluginBanner.instance.destroy ();
			}
			shopActivate = false;
			GameObject.Find ("shop").GetComponent<shopControl>().enabled=false;
			StartCoroutine(ReloadGame());
		}

		//jump and shoot key control
		if (jump.isHitReleased ()) {
			// Jump fires on release, but hit fires on press. In unicorn mode hit becomes a dash
			// instead of a shot.
			UserControl.jump = true;
			// Each jump and shot may start its toast, gated on PlayerPrefs by callToast and
			// callHitToast.
			callToast ();
		}
		if (hit.isHitPressed ()) {
			if(!GameAttribute.instance.Unicorn){
				gunControl.shoot = true;
				callHitToast ();
			}
			else{
				UserControl.dash = true;
			}
		}
		if (uniJump.isHitReleased ()) {
			UserControl.jump = true;
		}
		// The unicorn pair repeats the same checks without starting toasts.
		if (uniHit.isHitPressed ()) {
			if(!GameAttribute.instance.Unicorn){
				gunControl.shoot = true;
			}
			else{
				UserControl.dash = true;

			}
		}
		//esc key loads the main scene
		if(Input.GetKeyUp(KeyCode.Escape)){
			if (AdMobPluginBanner.instance != null) {
				AdMobPluginBanner.instance.destroy ();
			}
			// Time scale is forced to 1 rather than toggled, since the pause state is unknown here
			// and the scale carries into scene 0.
			Time.timeScale = 1;
			Application.LoadLevel(0);
			return;
		}
	}
		/// <summary>
		/// Sets the jump toast flag only while the PlayerPrefs key "JumpToast" holds
		/// "ActivateJumpToast". Update then shows the toast and hides it after 150 frames.
		/// </summary>
		public void callToast(){
		print("Hai im n jump Toast before if="+GameAttribute.instance.activateJumpToast);

		if (PlayerPrefs.GetString ("JumpToast").Equals ("ActivateJumpToast")) {
			GameAttribute.instance.activateJumpToast = true;
			print("Hai im n jump Toast inside if="+GameAttribute.instance.activateJumpToast);
		}
	}
	/// <summary>
	/// Same gate for the hit toast, keyed on "hitToast".
	/// </summary>
	public void callHitToast(){

		if (PlayerPrefs.GetString ("hitToast").Equals ("ActivatehitToast")) {
			GameAttribute.instance.activateHitToast = true;
		}
	}
	/// <summary>
	/// Same gate for the unicorn toast, keyed on "uniToast"; Update prints the transform flag while
	/// this toast shows.
	/// </summary>
	public void calluniTransformToast(){

		if (PlayerPrefs.GetString ("uniToast").Equals ("ActivateuniToast")) {
			GameAttribute.instance.activateUniToast = true;
		}
	}
	/// <summary>
	/// Creates the level's banner once the ad plugin's instance exists, so a game over can show it.
	/// </summary>
	private IEnumerator StartBannerAd() {
		// Polls once per frame. If the instance never appears, the coroutine keeps running until
		// this object is destroyed.
		while (AdMobPluginBanner.instance == null) {
			yield return 0;
		}
		AdMobPluginBanner.instance.CreateBannerAd ();
	}
		


	/// <summary>
	/// Sets up an ad with a section id and the display type, then loads it. Called before leaving
	/// the level and on opening the shop.
	/// </summary>
	private void startIntersatial(){
		AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);

		AdController.loadAd(false);

	}
		}
