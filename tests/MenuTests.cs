/*
 * Tests the splash screen, menu, shop, rate prompt and exit screen by driving the game with host
 * commands such as "click playBtn" or "key Escape" and letting game time pass with Game.Wait.
 * Afterwards each test checks what was drawn, the stored PlayerPrefs values,
 * Application.loadedLevel and the log text. That log text holds the URL openings, the banner
 * plugin calls and the audio lines. Most tests call Menu first. A test that needs a second run
 * calls Game.Start and then Menu again. Values stored before Game.Start are read by the restarted
 * game.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// What a player does in the menu and the shop, played through the example's commands.
/// </summary>
public class MenuTests : Play {
	[Fact]
	public void SplashWaitsASecondThenPlayAndSettingsSlideIn () {
		// The level must still be 0 at 0.9 s and 1 at 1.2 s, so the switch from the splash falls
		// in that window.
		Game.Wait (0.9f);
		Assert.Equal (0, Application.loadedLevel);
		Game.Wait (0.3f);
		Assert.Equal (1, Application.loadedLevel);
		// playBtn is still sliding when first measured, so one second later its x must be larger.
		// It must then rest at Screen.width / 100, compared to one decimal place.
		float sliding = Where ("playBtn").x;
		Game.Wait (1);
		Assert.True (Where ("playBtn").x > sliding);
		Assert.Equal (Screen.width / 100f, Where ("playBtn").x, 1);
		Assert.True (Drawn ("settings"));
	}

	[Fact]
	public void SettingsShowAndHideTheirButtons () {
		Menu ();
		Game.Do ("click settings");
		Game.Wait (1);
		foreach (string b in new [] { "about", "sound", "help", "more", "facebook", "twitter" })
			Assert.True (Drawn (b), b);
		// The mute icon is absent before sound is ever clicked, so sound starts enabled.
		Assert.False (Drawn ("muteSound"));
		Game.Do ("click settings");
		Game.Wait (1);
		Assert.False (Drawn ("about"));
		Assert.False (Drawn ("twitter"));
	}

	[Fact]
	public void SoundTogglesTheStoredValueAndTheLevelsSound () {
		Menu ();
		Game.Do ("click settings");
		Game.Wait (1);
		Game.Do ("click sound");
		Game.Wait (0.5f);
		Assert.True (Drawn ("muteSound"));
		// The stored strings are spelled exactly as the game writes them, "soundDisble" included.
		Assert.Equal ("soundDisble", PlayerPrefs.GetString ("sound"));
		Game.Do ("click sound");
		Game.Wait (0.5f);
		Assert.Equal ("soundEnable", PlayerPrefs.GetString ("sound"));
		// After sound was switched back on, the level keeps the manager and every audio source
		// enabled. The music line is only logged by AudioSource.Play when that source is enabled
		// and active and its clip is named music.
		Level ();
		Game.Wait (1.5f);
		Assert.True (Get<SoundManager> ("SoundManager").enabled);
		Assert.True (Get<AudioSource> ("SoundManager").enabled);
		Assert.True (Get<AudioSource> ("explosionParticle").enabled);
		Assert.True (Get<AudioSource> ("Gun").enabled);
		Assert.Contains ("AudioSource SoundManager playing music", Log);
	}

	[Fact]
	public void MutedRunKeepsItsSoundOff () {
		Menu ();
		Game.Do ("click settings");
		Game.Wait (1);
		// A single click leaves sound muted, and the level that loads next disables both the
		// manager and the gun's source.
		Game.Do ("click sound");
		Level ();
		Game.Wait (1.5f);
		Assert.False (Get<SoundManager> ("SoundManager").enabled);
		Assert.False (Get<AudioSource> ("Gun").enabled);
	}

	[Fact]
	public void AboutAndHelpOpenAndClose () {
		Menu ();
		Game.Do ("click settings");
		Game.Wait (1);
		Game.Do ("click about");
		Game.Wait (1);
		Assert.True (Drawn ("aboutScreen") && Drawn ("overlay") && Drawn ("home"));
		Assert.Contains ("hideBannerView()", Log);
		Game.Do ("click home");
		Game.Wait (1);
		Assert.False (Drawn ("aboutScreen"));
		// The show call is searched only after the last hide, so the show logged when the menu
		// first opened cannot satisfy it.
		Assert.Contains ("showBannerView", Log.Substring (Log.LastIndexOf ("hideBannerView")));
		Game.Do ("click settings");
		Game.Wait (1);
		Game.Do ("click about");
		Game.Wait (1);
		// Escape from the about screen must go back to the menu row, not to the exit screen.
		Game.Do ("key Escape");
		Game.Wait (1);
		Assert.False (Drawn ("aboutScreen"));
		Assert.True (Drawn ("playBtn"));
		Game.Do ("click settings");
		Game.Wait (1);
		Game.Do ("click help");
		Game.Wait (1);
		Assert.True (Drawn ("helpScreen") && Drawn ("helpHome"));
		Game.Do ("click helpHome");
		Game.Wait (1);
		Assert.False (Drawn ("helpScreen"));
		Assert.True (Drawn ("playBtn"));
	}

	[Fact]
	public void LinksOpenTheirAddresses () {
		Menu ();
		Game.Do ("click settings");
		Game.Wait (1);
		foreach (string b in new [] { "more", "facebook", "twitter" })
			Game.Do ("click " + b);
		Assert.Contains ("Application.OpenURL https://play.google.com/store/search?q=syrivel", Log);
		Assert.Contains ("Application.OpenURL http://facebook.com/eoxysgames", Log);
		Assert.Contains ("Application.OpenURL http://twitter.com/eoxysgames", Log);
		// The second click closes the settings row. Then Escape, with nothing open, brings up the
		// exit screen with the four game buttons.
		Game.Do ("click settings");
		Game.Wait (1);
		Game.Do ("key Escape");
		Game.Wait (1);
		foreach (string b in new [] { "metroCircusBtn", "cycleBoyBtn", "fishingCatBtn", "xlMotoBtn" })
			Game.Do ("click " + b);
		// Five store openings: "more" plus the four game buttons. The facebook and twitter links
		// point elsewhere and are not counted.
		Assert.Equal (5, Count (Log, "Application.OpenURL https://play.google.com/store/"));
		// A best of 600 makes the next Escape show the rate prompt, and "yes" opens the game's
		// store page.
		PlayerPrefs.SetFloat ("bestDistance", 600);
		Game.Start ();
		Menu ();
		Game.Do ("key Escape");
		Game.Wait (1);
		Game.Do ("click yes");
		Assert.Contains ("Application.OpenURL https://play.google.com/store/apps/details?id=com.syrivel.xlbravo", Log);
	}

	[Fact]
	public void ShopShowsCoinsAndPowersByStoredState () {
		Menu ();
		// Both values are stored before the shop opens. The owned coin power then shows its
		// purchased label instead of buy5xCoin, and the total shows 300.
		PlayerPrefs.SetString ("coinPower", "Activated");
		PlayerPrefs.SetFloat ("totalCollectedCoins", 300);
		Game.Do ("click playBtn");
		Game.Wait (1);
		foreach (string w in new [] { "headerShop", "totalCoins", "playBtn2", "backBtn", "buyMagnet", "buySheild", "buyUniStart", "buyreLife", "fivexCoinNotificationPurchased" })
			Assert.True (Drawn (w), w);
		Assert.False (Drawn ("buy5xCoin"));
		Assert.Equal (300, Get<NumLabel> ("totalCoins").value);
		Game.Do ("click backBtn");
		Game.Wait (1);
		Assert.False (Drawn ("headerShop"));
		Assert.False (Drawn ("buyMagnet"));
		Assert.True (Drawn ("playBtn"));
	}

	[Fact]
	public void BuyingSpendsStoredCoinsOnlyWhenThereAreEnough () {
		PlayerPrefs.SetFloat ("totalCollectedCoins", 1200);
		Menu ();
		Game.Do ("click playBtn");
		Game.Wait (1);
		Game.Do ("click buyMagnet");
		// 1200 - 500 = 700, so the magnet costs 500 and the change is written to PlayerPrefs and
		// to the label at once.
		Assert.Equal (700f, PlayerPrefs.GetFloat ("totalCollectedCoins"));
		Assert.Equal (700, Get<NumLabel> ("totalCoins").value);
		Assert.Equal ("Activated", PlayerPrefs.GetString ("MagnetPower"));
		// The purchase notice is up at 0.2 s and replaced by the purchased label by 2.7 s.
		Game.Wait (0.2f);
		Assert.True (Drawn ("magnetNotification"));
		Game.Wait (2.5f);
		Assert.True (Drawn ("magnetNotificationPurchased"));
		Assert.False (Drawn ("buyMagnet"));
		Assert.False (Drawn ("magnetNotification"));
		// With 700 coins left the shield is not bought: its state stays DeActivated and the total
		// stays unchanged.
		Game.Do ("click buySheild");
		Assert.Equal ("DeActivated", PlayerPrefs.GetString ("sheildPower"));
		Assert.Equal (700f, PlayerPrefs.GetFloat ("totalCollectedCoins"));
	}

	[Fact]
	public void TwoPurchasesCloseTogetherBothClearTheirNotices () {
		PlayerPrefs.SetFloat ("totalCollectedCoins", 1500);
		Menu ();
		Game.Do ("click playBtn");
		Game.Wait (1);
		Game.Do ("click buyMagnet");
		// Only one frame passes between the two purchases, so both notices are up at once. Three
		// seconds later each must be cleared and replaced by its purchased label.
		Engine.Frame ();
		Game.Do ("click buy5xCoin");
		Game.Wait (3);
		Assert.False (Drawn ("magnetNotification") || Drawn ("5xCoinNotification"));
		Assert.True (Drawn ("magnetNotificationPurchased") && Drawn ("fivexCoinNotificationPurchased"));
	}

	[Fact]
	public void OwnedReviveShowsItsPurchasedLabelOnlyInTheShop () {
		PlayerPrefs.SetFloat ("totalCollectedCoins", 5000);
		Menu ();
		Game.Do ("click playBtn");
		Game.Wait (1);
		Game.Do ("click buyreLife");
		Game.Wait (3);
		Game.Do ("click backBtn");
		Game.Wait (1);
		// Outside the shop neither revive label may be drawn, even though revive is owned.
		Assert.False (Drawn ("reLifeNotificationPurchased") || Drawn ("reLifeNotification"));
		Game.Do ("click playBtn");
		Game.Wait (1);
		Assert.True (Drawn ("reLifeNotificationPurchased"));
		Assert.False (Drawn ("reLifeNotification"));
	}

	[Fact]
	public void SettingsShowTheRowAtOneClickHoweverItWasClosed () {
		Menu ();
		// Each entry is one way of closing the settings row without clicking settings: via help,
		// via Escape, or via the shop and back. After any of them, one click must open the row
		// again.
		foreach (string[] closing in new [] { new [] { "click help", "click helpHome" }, new [] { "key Escape" }, new [] { "click playBtn", "click backBtn" } }) {
			Game.Do ("click settings");
			Game.Wait (1);
			foreach (string step in closing) {
				Game.Do (step);
				Game.Wait (1);
			}
			Game.Do ("click settings");
			Game.Wait (1);
			// closing[0] names the failing path in the assertion message.
			Assert.True (Drawn ("about"), closing [0]);
			// This closes the row again so the next path starts from the same state.
			Game.Do ("click settings");
			Game.Wait (1);
		}
	}

	[Fact]
	public void EscapeClosingShopHelpOrAboutShowsTheBanner () {
		Menu ();
		foreach (string screen in new [] { "playBtn", "help", "about" }) {
			if (screen != "playBtn") {
				Game.Do ("click settings");
				Game.Wait (1);
			}
			Game.Do ("click " + screen);
			Game.Wait (1);
			// Only log text written after this point counts. The assert runs before any wait, so
			// the banner must be shown by the Escape itself.
			int before = Log.Length;
			Game.Do ("key Escape");
			Assert.Contains ("showBannerView()", Log.Substring (before));
			Game.Wait (1);
		}
	}

	[Fact]
	public void PlayLoadsTheLevelBehindAProgressBar () {
		Menu ();
		Game.Do ("click playBtn");
		Game.Wait (1);
		Game.Do ("click playBtn2");
		Assert.Contains ("destroyAd()", Log);
		Assert.Equal (2, Application.loadedLevel);
		bool percent = false;
		// At most ten frames are allowed for loading level 2. Each frame that shows a percentage
		// label must size the fill to that share of the frame: a 400-wide frame at "25%" needs a
		// fill of 100, to whole units.
		for (int i = 0; i < 10 && Application.loadedLevel == 2; i++) {
			Engine.Frame ();
			GUIDraw shown = GUI.drawn.Find (d => d.content.EndsWith ("%"));
			if (shown == null)
				continue;
			percent = true;
			float full = GUI.drawn.Find (d => d.content == "progress frame").rect.width;
			float fill = GUI.drawn.Find (d => d.content == "progress colour").rect.width;
			Assert.Equal (full * float.Parse (shown.content.TrimEnd ('%')) / 100, fill, 0);
		}
		// A percentage must have been shown at least once, and level 3 must be loaded within those
		// frames.
		Assert.True (percent);
		Assert.Equal (3, Application.loadedLevel);
		Game.Wait (1);
		Assert.True (Character.transform.position.x > -9);
	}

	[Fact]
	public void EscapeClosesAScreenElseOpensTheExitScreenThenQuits () {
		Menu ();
		Game.Do ("click playBtn");
		Game.Wait (1);
		// The first Escape closes the shop and the second opens the exit screen and loads an ad.
		// No quit happens until a third Escape, which quits at once.
		Game.Do ("key Escape");
		Game.Wait (1);
		Assert.False (Drawn ("headerShop"));
		Game.Do ("key Escape");
		Game.Wait (1);
		foreach (string w in new [] { "exitLabel", "metroCircusBtn", "cycleBoyBtn", "fishingCatBtn", "xlMotoBtn", "closeAppBtn" })
			Assert.True (Drawn (w), w);
		Assert.Contains ("AdController.loadAd", Log);
		Assert.False (Engine.quit);
		Game.Do ("key Escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void RatePromptComesForAGoodBestAtMostFourTimes () {
		// With a best of 600 the prompt shows and raises the stored count from 2 to 3. On the next
		// run it goes from 3 to 4.
		PlayerPrefs.SetFloat ("bestDistance", 600);
		PlayerPrefs.SetInt ("rateme", 2);
		Menu ();
		Game.Do ("key Escape");
		Game.Wait (1);
		Assert.True (Drawn ("yes") && Drawn ("no") && Drawn ("rateMeLabel"));
		Assert.Equal (3, PlayerPrefs.GetInt ("rateme"));
		// Escape on the prompt quits, just as "no" does below.
		Game.Do ("key Escape");
		Assert.True (Engine.quit);
		Game.Start ();
		Menu ();
		Game.Do ("key Escape");
		Game.Wait (1);
		Assert.Equal (4, PlayerPrefs.GetInt ("rateme"));
		Game.Do ("click no");
		Assert.True (Engine.quit);
		Game.Start ();
		// With the count at 4 the prompt no longer appears, and Escape shows the exit screen.
		Menu ();
		Game.Do ("key Escape");
		Game.Wait (1);
		Assert.False (Drawn ("yes"));
		Assert.True (Drawn ("exitLabel"));
	}

	[Fact]
	public void MenuBannerIsCreatedShownHiddenAndDestroyed () {
		Menu ();
		string log = Log;
		Assert.Contains ("setAdId(ca-app-pub-0000000000000000/0000000000)", log);
		Assert.Contains ("setCallbackHandlerName(AdMobPluginBanner)", log);
		Assert.Contains ("createBannerView(SMART_BANNER, BOTTOM, CENTER)", log);
		// The show call is searched only after createBannerView, so it must come after the banner
		// is created.
		Assert.Contains ("showBannerView()", log.Substring (log.IndexOf ("createBannerView")));
		Game.Do ("click playBtn");
		// Log text up to the end of the menu load is skipped, so each banner call checked here
		// comes from the click before it.
		Assert.Contains ("hideBannerView()", Log.Substring (log.Length));
		Game.Wait (1);
		Game.Do ("click backBtn");
		Assert.Contains ("showBannerView()", Log.Substring (log.Length));
		Game.Wait (1);
		Game.Do ("click playBtn");
		Game.Wait (1);
		Game.Do ("click playBtn2");
		Assert.Contains ("destroyAd()", Log.Substring (log.Length));
	}
}
