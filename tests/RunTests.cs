/*
 * Plays whole runs. Level clicks through the menu into scene 3, and most tests then call
 * NoEnemies. Tests move the character, click named buttons or press keys through Game.Do, and let
 * time pass with Game.Wait. Results are read from GameAttribute, PlayerHealth and PlayerPrefs,
 * from which named objects are drawn, and from log lines the game writes. The log is often cut
 * down to the part after a marker or after a saved log length, so only lines from the step under
 * test count.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// What a player does in a run in CaveScene, played through the example's commands.
/// </summary>
public class RunTests : Play {
	/// <summary>
	/// Returns the x of a segment's end-point object, which moves whenever that segment is laid
	/// again further on.
	/// </summary>
	static float EndPoint (int segment) { return GameObject.Find ("BgEpObj[" + segment + "]").transform.position.x; }

	[Fact]
	public void LevelLaysTwoSegmentsAndRecyclesEachPastItsEnd () {
		Level ();
		NoEnemies ();
		Game.Wait (1);
		// The first segment ends near 116 and the second about 96 beyond it. Once the character
		// passes 134, segment 0 is expected to be laid again exactly 96 past segment 1, with the
		// character still running at ground height 1.5.
		Assert.InRange (EndPoint (0), 115f, 117f);
		Assert.InRange (EndPoint (1) - EndPoint (0), 96f, 97f);
		Assert.True (GameObject.Find ("BgItem[0][0][0]").GetComponent<BgItem> ().bgItemActive);
		while (Character.transform.position.x < 134)
			Game.Wait (0.5f);
		Game.Wait (0.5f);
		Assert.Equal (EndPoint (1) + 96, EndPoint (0), 1);
		Assert.Equal (1.5f, Character.transform.position.y, 1);
	}

	// Whether a ground piece on the track reaches over x.
	static bool GroundUnder (float x) {
		foreach (GameObject go in Engine.Active ()) {
			BoxCollider2D box = go.GetComponent<BoxCollider2D> ();
			// The collider's centre is taken as position plus box offset, with no scale applied,
			// and x counts as covered if it lies within half the box width on either side.
			if (go.tag == "ground" && box != null && Mathf.Abs (x - go.transform.position.x - box.center.x) <= box.size.x / 2)
				return true;
		}
		return false;
	}

	[Fact]
	public void GroundLiesUnderEverySeamAsTheSegmentBehindIsRecycled () {
		Level ();
		NoEnemies ();
		Game.Wait (1);
		var body = Character.GetComponent<Rigidbody2D> ();
		float[] ends = { EndPoint (0), EndPoint (1) };
		int recycled = 0;
		// Each step moves the character 1 unit right at height 30 with zero velocity, so it never
		// lands or falls while the track is laid beneath it. Whenever an end point moves, every
		// half unit from its old x up to the character must have ground under it. The loop ends
		// after ten such moves.
		while (recycled < 10) {
			Character.transform.position = new Vector3 (Character.transform.position.x + 1, 30, 0);
			body.velocity = Vector2.zero;
			Engine.Frame ();
			for (int i = 0; i < 2; i++) {
				if (EndPoint (i) == ends [i])
					continue;
				for (float x = ends [i]; x <= Character.transform.position.x; x += 0.5f)
					Assert.True (GroundUnder (x), "no ground at " + x + " past the seam at " + ends [i]);
				ends [i] = EndPoint (i);
				recycled++;
			}
		}
	}

	[Fact]
	public void UnicornFormLaysStylesTwentyOneToThirty () {
		Level ();
		GameAttribute.instance.Unicorn = true;
		GameAttribute.instance.bgWorldReset = true;
		Game.Wait (1);
		// The number after "currSM1styleId=", which is 15 characters long, in the last START SM1
		// block is the style laid after the reset. In unicorn form it must lie between 21 and 30.
		string log = Log.Substring (Log.LastIndexOf ("START SM1"));
		int id = int.Parse (log.Substring (log.IndexOf ("currSM1styleId=") + 15).Split ('\n') [0]);
		Assert.InRange (id, 21, 30);
	}

	[Fact]
	public void CharacterRunsAndJumpsTwiceBeforeLanding () {
		Level ();
		NoEnemies ();
		float x = Character.transform.position.x;
		Game.Wait (0.5f);
		// Without any input, the character covers more than 5 units in half a second.
		Assert.True (Character.transform.position.x > x + 5);
		var body = Character.GetComponent<Rigidbody2D> ();
		Game.Do ("click jump");
		Game.Wait (0.1f);
		Assert.True (body.velocity.y > 8);
		Assert.True (Drawn ("jumpToast"));
		Game.Wait (0.2f);
		// A second jump in the air lifts the character at more than 10. A third has no effect, so
		// vertical speed keeps falling below the second jump's value.
		Game.Do ("click jump");
		Game.Wait (0.05f);
		float second = body.velocity.y;
		Assert.True (second > 10);
		Game.Do ("click jump");
		Game.Wait (0.05f);
		Assert.True (body.velocity.y < second);
		// After landing, vertical speed is 0 and the jump toast is stored as seen and no longer
		// drawn. The up arrow jumps just like the button.
		Game.Wait (3.1f);
		Assert.Equal (0f, body.velocity.y);
		Assert.Equal ("DeActivateJumpToast", PlayerPrefs.GetString ("JumpToast"));
		Assert.False (Drawn ("jumpToast"));
		Game.Do ("key UpArrow");
		Game.Wait (0.05f);
		Assert.True (body.velocity.y > 8);
	}

	[Fact]
	public void HitFiresARocketThatIsGoneAfterFiveSeconds () {
		Level ();
		NoEnemies ();
		Game.Do ("click hit");
		// The rocket exists as soon as the click is made, moves right, and is destroyed within
		// five seconds.
		GameObject rocket = GameObject.Find ("rocket(Clone)");
		Assert.True (rocket.GetComponent<Rigidbody2D> ().velocity.x > 0);
		Game.Wait (0.1f);
		Assert.True (Drawn ("hitToast"));
		Game.Wait (5);
		Assert.True (rocket == null);
		Assert.Equal ("DeActivatehitToast", PlayerPrefs.GetString ("hitToast"));
	}

	[Fact]
	public void RocketHurtsTheEnemyItMeetsAndExplodes () {
		Level ();
		NoEnemies ();
		GameObject older = EnemyOnCharacter ();
		// The older enemy is moved 30 back so the rocket cannot meet it. The new one is placed 3
		// ahead of the rocket and must be destroyed together with it, leaving an explosion behind.
		older.transform.position += new Vector3 (-30, 0, 0);
		Game.Do ("click hit");
		GameObject enemy = EnemyOnCharacter ();
		enemy.transform.position = GameObject.Find ("rocket(Clone)").transform.position + new Vector3 (3, 0, 0);
		Game.Wait (0.5f);
		Assert.True (enemy == null);
		Assert.True (GameObject.Find ("rocket(Clone)") == null);
		Assert.True (GameObject.Find ("explosion(Clone)") != null);
		float health = PlayerHealth.instance.health;
		// The older enemy still costs the usual 10 when it reaches the character.
		older.transform.position = Character.transform.position;
		Game.Wait (0.1f);
		Assert.Equal (health - 10, PlayerHealth.instance.health);
	}

	[Fact]
	public void EnemiesComeAndCostTenHealth () {
		Level ();
		Game.Wait (4);
		// Four seconds bring between 2 and 5 enemies. The second spawner stays off until distance
		// reaches 3000.
		Assert.InRange (System.Array.FindAll (Engine.Active (), o => o.name == "enemy(Clone)").Length, 2, 5);
		Assert.False (Get<SpawnScript> ("enemySpawn2").enabled);
		GameAttribute.instance.distance = 3000;
		Game.Wait (0.1f);
		Assert.True (Get<SpawnScript> ("enemySpawn2").enabled);
		NoEnemies ();
		PlayerHealth.instance.health = 100;
		PlayerHealth.instance.UpdateHealthBar ();
		EnemyOnCharacter ();
		// One hit takes health from 100 to 90. The life bar scales to 0.9 in x, its red channel
		// reads 0.1, and the ouch clip is logged.
		Assert.Equal (90f, PlayerHealth.instance.health);
		SpriteRenderer bar = Get<SpriteRenderer> ("lifebar");
		Assert.Equal (0.9f, bar.transform.localScale.x, 3);
		Assert.Equal (0.1f, bar.material.color.r, 3);
		Assert.Contains ("AudioSource.PlayClipAtPoint ouch", Log);
	}

	[Fact]
	public void EnemyHitsCountAtMostOnceEveryPointTwoSeconds () {
		Level ();
		NoEnemies ();
		EnemyOnCharacter ();
		EnemyOnCharacter ();
		// Two enemies arriving in the same instant cost only 10. After 0.2 s a third costs another
		// 10.
		Assert.Equal (90f, PlayerHealth.instance.health);
		Game.Wait (0.2f);
		EnemyOnCharacter ();
		Assert.Equal (80f, PlayerHealth.instance.health);
	}

	[Fact]
	public void CoinTouchedIsCountedOnTheHud () {
		Level ();
		NoEnemies ();
		GameObject coin = GameObject.Find ("CoinGrp[0][0][0]");
		coin.transform.position = Character.transform.position;
		Game.Wait (0.1f);
		Assert.Equal (1f, GameAttribute.instance.coin);
		// The HUD coin text shows the count without padding.
		Assert.Equal ("1", Get<GUIText> ("coin").text);
	}

	[Fact]
	public void MagnetPullsCoinsToTheCharacterUntilItsEnd () {
		Level ();
		NoEnemies ();
		PlayerPrefs.SetString ("MagnetPower", "Activated");
		// The stored power is offered once the level has run for a second, hence the wait before
		// clicking. Clicking spends it by storing "DeActivated".
		Game.Wait (1);
		Game.Do ("click activateMagnet");
		Game.Wait (0.1f);
		Assert.True (GameAttribute.instance.magnetEnabled);
		Assert.Equal ("DeActivated", PlayerPrefs.GetString ("MagnetPower"));
		GameObject coin = GameObject.Find ("CoinGrp[1][0][0]");
		// A coin placed 4 ahead and 4 up is pulled in and counted within a second.
		coin.transform.position = Character.transform.position + new Vector3 (4, 4, 0);
		Game.Wait (1);
		Assert.Equal (1f, GameAttribute.instance.coin);
		// Raising distance by 100 ends the magnet and hides its object. Setting powerUpMagnetEn,
		// as a pickup does, starts the magnet again.
		GameAttribute.instance.distance += 100;
		Game.Wait (0.1f);
		Assert.False (GameAttribute.instance.magnetEnabled);
		Assert.False (PlatformerCharacter2D.instance.magnet.activeInHierarchy);
		GameAttribute.instance.powerUpMagnetEn = true;
		Game.Wait (0.1f);
		GameObject.Find ("CoinGrp[1][0][1]").transform.position = Character.transform.position + new Vector3 (4, 4, 0);
		Game.Wait (1);
		Assert.Equal (2f, GameAttribute.instance.coin);
	}

	[Fact]
	public void ShieldStopsEnemyHitsUntilItsEnd () {
		Level ();
		NoEnemies ();
		PlayerPrefs.SetString ("sheildPower", "Activated");
		Game.Wait (1);
		Game.Do ("click activateSheild");
		Game.Wait (0.1f);
		Assert.True (Get<SpriteRenderer> ("shield").enabled);
		EnemyOnCharacter ();
		// The shield absorbs the hit entirely. After distance rises by 100 the shield is off, and
		// the next hit costs 10.
		Assert.Equal (100f, PlayerHealth.instance.health);
		GameAttribute.instance.distance += 100;
		Game.Wait (0.1f);
		Assert.False (Get<SpriteRenderer> ("shield").enabled);
		EnemyOnCharacter ();
		Assert.Equal (90f, PlayerHealth.instance.health);
	}

	[Fact]
	public void DoubleCoinsMakeACoinCountTwo () {
		Level ();
		NoEnemies ();
		PlayerPrefs.SetString ("coinPower", "Activated");
		Game.Wait (1);
		Game.Do ("click activateFivex");
		Game.Wait (0.1f);
		GameObject.Find ("CoinGrp[0][1][0]").transform.position = Character.transform.position;
		Game.Wait (0.1f);
		// With double coins on, one coin counts as 2, and the stored power is spent.
		Assert.Equal (2f, GameAttribute.instance.coin);
		Assert.Equal ("DeActivated", PlayerPrefs.GetString ("coinPower"));
	}

	[Fact]
	public void DoubleCoinsEndAtTheirDistanceThenMagnetAndShieldStart () {
		Level ();
		NoEnemies ();
		foreach (string power in new [] { "coinPower", "MagnetPower", "sheildPower" })
			PlayerPrefs.SetString (power, "Activated");
		Game.Wait (1);
		Game.Do ("click activateFivex");
		Game.Wait (0.1f);
		// Once 100 more distance has passed, double coins have ended and a coin counts 1 again.
		// The magnet and shield stored alongside it still work afterwards.
		GameAttribute.instance.distance += 100;
		Game.Wait (0.1f);
		GameObject.Find ("CoinGrp[0][1][0]").transform.position = Character.transform.position;
		Game.Wait (0.1f);
		Assert.Equal (1f, GameAttribute.instance.coin);
		Game.Do ("click activateMagnet");
		Game.Wait (0.1f);
		GameObject.Find ("CoinGrp[1][0][0]").transform.position = Character.transform.position + new Vector3 (4, 4, 0);
		Game.Wait (1);
		Assert.Equal (2f, GameAttribute.instance.coin);
		Game.Do ("click activateSheild");
		Game.Wait (0.1f);
		Assert.True (Get<SpriteRenderer> ("shield").enabled);
		EnemyOnCharacter ();
		Assert.Equal (100f, PlayerHealth.instance.health);
	}

	[Fact]
	public void PowerButtonsShowWhileStoredActivatedAndHideAtGameOver () {
		Level ();
		NoEnemies ();
		// No power button is drawn until its power is stored as activated. A button disappears
		// once its power is used, and game over hides the rest.
		Assert.False (Drawn ("activateMagnet") || Drawn ("activateSheild") || Drawn ("activateFivex"));
		PlayerPrefs.SetString ("MagnetPower", "Activated");
		PlayerPrefs.SetString ("sheildPower", "Activated");
		PlayerPrefs.SetString ("coinPower", "Activated");
		Game.Wait (1);
		Assert.True (Drawn ("activateMagnet") && Drawn ("activateSheild") && Drawn ("activateFivex"));
		Game.Do ("click activateMagnet");
		Game.Wait (1);
		Assert.False (Drawn ("activateMagnet"));
		GameAttribute.instance.gameOver = true;
		Game.Wait (1);
		Assert.False (Drawn ("activateSheild") || Drawn ("activateFivex"));
	}

	[Fact]
	public void UnicornStartReplacesTheButtonsAndDashes () {
		// The unicorn start is stored before the level loads, so the run starts in unicorn form
		// with uniJump and uniHit in place of jump and hit.
		Menu ();
		PlayerPrefs.SetString ("uniStartPower", "Activated");
		Level ();
		NoEnemies ();
		Game.Wait (1);
		Assert.True (GameAttribute.instance.Unicorn);
		Assert.True (Drawn ("uniJump") && Drawn ("uniHit"));
		Assert.False (Drawn ("jump") || Drawn ("hit"));
		// A dash shows Uni_Effect for less than 0.6 s. The right arrow dashes as well, and uniJump
		// jumps like jump.
		Game.Do ("click uniHit");
		Game.Wait (0.1f);
		Assert.True (Get<SpriteRenderer> ("Uni_Effect").enabled);
		Game.Wait (0.6f);
		Assert.False (Get<SpriteRenderer> ("Uni_Effect").enabled);
		Game.Do ("key RightArrow");
		Assert.True (Get<SpriteRenderer> ("Uni_Effect").enabled);
		Game.Wait (0.6f);
		Game.Do ("click uniJump");
		Game.Wait (0.05f);
		Assert.True (Character.GetComponent<Rigidbody2D> ().velocity.y > 8);
	}

	[Fact]
	public void DashingUnicornHurtsTheEnemyInstead () {
		Menu ();
		PlayerPrefs.SetString ("uniStartPower", "Activated");
		Level ();
		NoEnemies ();
		Game.Do ("click uniHit");
		// An enemy met during a dash is destroyed, and health stays at 100.
		GameObject enemy = EnemyOnCharacter ();
		Assert.True (enemy == null);
		Assert.Equal (100f, PlayerHealth.instance.health);
	}

	[Fact]
	public void PauseFreezesAndResumeRetryQuitWork () {
		Level ();
		NoEnemies ();
		Game.Wait (1);
		Game.Do ("click pause");
		// Pause stops time and draws its four parts, and distance stands still while paused.
		Assert.Equal (0f, Time.timeScale);
		foreach (string w in new [] { "retry", "resume", "quit", "pauseScreenOverlay" })
			Assert.True (Drawn (w), w);
		float distance = GameAttribute.instance.distance;
		Game.Wait (1);
		Assert.Equal (distance, GameAttribute.instance.distance);
		Game.Do ("click resume");
		Assert.Equal (1f, Time.timeScale);
		Game.Wait (1);
		Game.Do ("click pause");
		Game.Wait (0.1f);
		// Retry restarts time and rebuilds the world, shown by a new START SM1 in the log. It
		// resets distance and puts the character back before x 0, with the first end point near
		// 116 again. Quit logs an ad load and goes to scene 0.
		Game.Do ("click retry");
		Assert.Equal (1f, Time.timeScale);
		Game.Wait (0.5f);
		Assert.True (GameAttribute.instance.distance < 10);
		Assert.True (Character.transform.position.x < 0);
		Assert.Contains ("START SM1", Log);
		Assert.InRange (EndPoint (0), 115f, 117f);
		Game.Do ("click pause");
		Game.Wait (0.1f);
		Game.Do ("click quit");
		Assert.Contains ("AdController.loadAd", Log);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ReviveOffersOnePlayOnAtZeroHealth () {
		Level ();
		NoEnemies ();
		PlayerPrefs.SetString ("relifePower", "Activated");
		PlayerHealth.instance.health = 0;
		EnemyOnCharacter ();
		// At zero health with a stored revive, the hit freezes time and offers the revive. Taking
		// it restarts time, spends the stored power, and brings back the pause button 0.3 s later.
		// The following enemy leaves health at 100.
		Assert.Equal (0f, Time.timeScale);
		Game.Wait (0.1f);
		Assert.True (Drawn ("reLifeBtn") && Drawn ("reLifeCancel") && Drawn ("relifeLabel"));
		Game.Do ("click reLifeBtn");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("DeActivated", PlayerPrefs.GetString ("relifePower"));
		Game.Wait (0.3f);
		Assert.True (Drawn ("pause"));
		EnemyOnCharacter ();
		Assert.Equal (100f, PlayerHealth.instance.health);
	}

	[Fact]
	public void CancelledReviveEndsTheRun () {
		Level ();
		NoEnemies ();
		PlayerPrefs.SetString ("relifePower", "Activated");
		PlayerHealth.instance.health = 0;
		EnemyOnCharacter ();
		Game.Wait (0.1f);
		Game.Do ("click reLifeCancel");
		Assert.Equal (1f, Time.timeScale);
		Game.Wait (0.3f);
		EnemyOnCharacter ();
		// Cancelling restarts time, and the next hit kills: the character's collider becomes a
		// trigger.
		Assert.True (Character.GetComponent<BoxCollider2D> ().isTrigger);
	}

	[Fact]
	public void ReviveIsOfferedAgainAfterACancelledOneAndARetry () {
		Level ();
		NoEnemies ();
		Game.Wait (4);
		PlayerPrefs.SetString ("relifePower", "Activated");
		PlayerHealth.instance.health = 0;
		EnemyOnCharacter ();
		Game.Wait (0.1f);
		Game.Do ("click reLifeCancel");
		Game.Wait (0.3f);
		EnemyOnCharacter ();
		// After the cancelled revive the run ends. After a retry no revive is shown until health
		// is at zero again, and then it is offered and can be taken.
		WaitForGameOver ();
		Game.Do ("click GameOverRetry");
		Game.Wait (1);
		Assert.False (Drawn ("reLifeBtn"));
		PlayerHealth.instance.health = 0;
		EnemyOnCharacter ();
		Game.Wait (0.1f);
		Assert.True (Drawn ("reLifeBtn") && Drawn ("reLifeCancel"));
		Game.Do ("click reLifeBtn");
		Assert.Equal (1f, Time.timeScale);
	}

	static void WaitForGameOver () {
		// Polls up to 20 half-second waits, 10 s in all, then waits half a second more so the
		// game-over screen is drawn.
		for (int i = 0; i < 20 && !GameAttribute.instance.gameOver; i++)
			Game.Wait (0.5f);
		Game.Wait (0.5f);
	}

	[Fact]
	public void MissingTheGroundEndsTheRunWithItsScores () {
		Level ();
		NoEnemies ();
		PlayerPrefs.SetFloat ("totalCollectedCoins", 50);
		Game.Wait (1);
		GameAttribute.instance.coin = 4;
		// x 1000 lies off the laid track, so the character falls. Game over then stops the camera,
		// the clouds and the life display, and shows the score board.
		Character.transform.position = new Vector3 (1000, 1.5f, 0);
		WaitForGameOver ();
		Assert.True (GameAttribute.instance.gameOver);
		Assert.False (Get<SmoothCamera2D> ("Main Camera").enabled);
		Assert.False (Get<Animator> ("Clouds").enabled);
		Assert.False (Get<FollowPlayer> ("UI_life Display").enabled);
		foreach (string w in new [] { "GameOverRetry", "GameOverQuit", "GameOverShop", "GameOverBgOverLay", "currentDistance", "currentCoins", "bestDistance", "totalCoins" })
			Assert.True (Drawn (w), w);
		Assert.Equal ((int)GameAttribute.instance.distance, Get<NumLabel> ("currentDistance").value);
		Assert.Equal (4, Get<NumLabel> ("currentCoins").value);
		// The stored 50 plus this run's 4 coins gives 54, which is both shown and stored.
		Assert.Equal (54, Get<NumLabel> ("totalCoins").value);
		Assert.Equal (54f, PlayerPrefs.GetFloat ("totalCollectedCoins"));
		Assert.Equal ((int)PlayerPrefs.GetFloat ("bestDistance"), Get<NumLabel> ("bestDistance").value);
		Game.Do ("click GameOverRetry");
		Game.Wait (1);
		// Retry clears game over, shows the character again and restarts distance near 0.
		Assert.False (GameAttribute.instance.gameOver);
		Assert.True (Get<SpriteRenderer> ("2D Character").enabled);
		Assert.True (GameAttribute.instance.distance < 15);
		Assert.True (Character.transform.position.x > -9);
	}

	[Fact]
	public void ZeroHealthKillsAndTheCharacterFallsToTheRemover () {
		Level ();
		NoEnemies ();
		Game.Wait (4);
		PlayerHealth.instance.health = 0;
		EnemyOnCharacter ();
		// At zero health with no stored revive, the hit kills: the collider becomes a trigger and
		// Die is set. Game over follows once the character has fallen.
		Assert.True (Character.GetComponent<BoxCollider2D> ().isTrigger);
		Assert.True (Character.GetComponent<Animator> ().GetBool ("Die"));
		WaitForGameOver ();
		Assert.True (GameAttribute.instance.gameOver);
		Game.Do ("click GameOverQuit");
		Assert.Contains ("AdController.loadAd", Log);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void LevelShopBuysAndReloadsTheLevel () {
		Level ();
		NoEnemies ();
		// With 1200 coins and a revive already owned, the shop shows the revive as purchased
		// rather than for sale. Buying the magnet costs 500, leaving 700, and stores it; after 2.5
		// s the magnet shows as purchased.
		PlayerPrefs.SetFloat ("totalCollectedCoins", 1200);
		PlayerPrefs.SetString ("relifePower", "Activated");
		Character.transform.position = new Vector3 (1000, 1.5f, 0);
		WaitForGameOver ();
		Game.Do ("click GameOverShop");
		Assert.Contains ("AdController.loadAd", Log);
		Game.Wait (1);
		foreach (string w in new [] { "headerShop", "totalCoinsOnShop", "buyMagnet", "buy5xCoin", "buySheild", "buyUniStart", "reLifeNotificationPurchased", "ShopPlayBtn" })
			Assert.True (Drawn (w), w);
		Assert.False (Drawn ("reLifeNotification"));
		Game.Do ("click buyMagnet");
		Assert.Equal (700f, PlayerPrefs.GetFloat ("totalCollectedCoins"));
		Assert.Equal ("Activated", PlayerPrefs.GetString ("MagnetPower"));
		Game.Wait (2.5f);
		Assert.True (Drawn ("magnetNotificationPurchased"));
		Assert.False (Drawn ("buyMagnet"));
		GameObject before = Character;
		// The shop's play button shows the loading label and reloads scene 3 with a new character.
		// The magnet button is drawn there because the magnet is stored.
		Game.Do ("click ShopPlayBtn");
		Assert.True (Drawn ("restartLoadScene"));
		Game.Wait (0.5f);
		Assert.True (before == null);
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (Drawn ("activateMagnet"));
	}

	[Fact]
	public void EscapeInTheLevelShopGoesToTheMenu () {
		Level ();
		NoEnemies ();
		Character.transform.position = new Vector3 (1000, 1.5f, 0);
		WaitForGameOver ();
		Game.Do ("click GameOverShop");
		Game.Wait (1);
		Game.Do ("key Escape");
		// Escape in the level shop loads scene 1, whereas the other quits shown here go to scene
		// 0.
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void HudShowsDistanceAndCoinsAndTheBonusIsTaken () {
		Level ();
		NoEnemies ();
		Game.Wait (3);
		// The score text is the distance as a whole number, the coin text is 0, and the bonus
		// object is gone by now. Disabling the score component stores its value times 100 under
		// "score".
		Assert.Equal (((int)GameAttribute.instance.distance).ToString (), Get<GUIText> ("score").text);
		Assert.Equal ("0", Get<GUIText> ("coin").text);
		Assert.True (GameObject.Find ("bonus") == null);
		var score = Get<scoreScript> ("score");
		Assert.InRange (score.score, 24, 27);
		score.enabled = false;
		Assert.Equal (score.score * 100, PlayerPrefs.GetInt ("score"));
	}

	[Fact]
	public void CameraAndLifeDisplayFollowUntilGameOver () {
		Level ();
		NoEnemies ();
		Game.Wait (3);
		Transform cam = GameObject.Find ("Main Camera").transform;
		Vector3 player = Character.transform.position;
		// The camera keeps the character between 15% and 30% across the view, and the life display
		// sits 2 above it. The camera stands still after game over and follows again after a
		// retry.
		Assert.InRange (cam.GetComponent<Camera> ().WorldToViewportPoint (player).x, 0.15f, 0.3f);
		Assert.Equal (player + new Vector3 (0, 2, 0), GameObject.Find ("UI_life Display").transform.position);
		Character.transform.position = new Vector3 (1000, 1.5f, 0);
		WaitForGameOver ();
		float stopped = cam.position.x;
		Game.Wait (1);
		Assert.Equal (stopped, cam.position.x);
		Game.Do ("click GameOverRetry");
		Game.Wait (2);
		Assert.InRange (cam.GetComponent<Camera> ().WorldToViewportPoint (Character.transform.position).x, 0.15f, 0.3f);
		Assert.Equal (Character.transform.position.x, GameObject.Find ("UI_life Display").transform.position.x);
	}

	[Fact]
	public void EscapeWhilePausedReachesTheMenu () {
		Level ();
		Game.Do ("click pause");
		// Escape while paused leads to the menu, which draws play and settings two seconds later.
		Game.Do ("key Escape");
		Game.Wait (2);
		Assert.True (Drawn ("playBtn") && Drawn ("settings"));
	}

	[Fact]
	public void EscapeInTheLevelGoesToTheMenu () {
		Level ();
		// Only log lines written after the key press are searched for the ad being destroyed.
		int before = Log.Length;
		Game.Do ("key Escape");
		Assert.Contains ("destroyAd()", Log.Substring (before));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void FirstTransformPickupShowsTheUnicornToastOnce () {
		Level ();
		NoEnemies ();
		// Item[0][5][0] turns on unicorn form. Its toast shows only the first time and is stored
		// as seen after 3.3 s.
		GameObject power = GameObject.Find ("Item[0][5][0]");
		power.transform.position = Character.transform.position;
		Game.Wait (0.1f);
		Assert.True (GameAttribute.instance.Unicorn);
		Assert.True (Drawn ("unicornTransferToast"));
		Game.Wait (3.3f);
		Assert.Equal ("DeActivateuniToast", PlayerPrefs.GetString ("uniToast"));
		Assert.False (Drawn ("unicornTransferToast"));
		power.transform.position = Character.transform.position;
		Game.Wait (0.5f);
		Assert.False (Drawn ("unicornTransferToast"));
	}

	[Fact]
	public void LosingUnicornFormRestartsTheStyleSequence () {
		Level ();
		NoEnemies ();
		Game.Wait (1);
		// In unicorn form, a hit at zero health costs the form instead of the run. Health is
		// refilled to 100 and the stored unicorn start is spent. The style index is set to 7
		// beforehand so that a restart of the sequence can be seen.
		BgStyles.instance.StyleSeq.setCurId (7);
		GameAttribute.instance.Unicorn = true;
		PlayerHealth.instance.health = 0;
		EnemyOnCharacter ();
		Assert.False (GameAttribute.instance.Unicorn);
		Assert.Equal ("DeActivated", PlayerPrefs.GetString ("uniStartPower"));
		Assert.Equal (100f, PlayerHealth.instance.health);
		Assert.DoesNotContain ("Exception", Log);
		// Moving 25 past the first end point lays a new segment. Its logged style, read 18
		// characters after the start of the "BG currSM1styleId=" marker, must lie between 1 and 5,
		// the range of the first pair {1, 5}.
		Character.transform.position = new Vector3 (EndPoint (0) + 25, 1.5f, 0);
		Game.Wait (0.5f);
		string log = Log.Substring (Log.LastIndexOf ("BG currSM1styleId="));
		Assert.InRange (int.Parse (log.Substring (18).Split ('\n') [0]), 1, 5);
	}

	[Fact]
	public void EveryGameOverShowsABannerAndTheFourthMakesItAnew () {
		Level ();
		NoEnemies ();
		// Runs four game overs in a row. Each logs showBannerView, only the fourth logs
		// createBannerView, and no exception is logged over the whole loop.
		for (int fall = 1; fall <= 4; fall++) {
			int before = Log.Length;
			Character.transform.position = new Vector3 (1000, 1.5f, 0);
			WaitForGameOver ();
			string log = Log.Substring (before);
			Assert.Contains ("showBannerView()", log);
			Assert.Equal (fall == 4, log.Contains ("createBannerView"));
			Game.Do ("click GameOverRetry");
			Game.Wait (1);
		}
		Assert.DoesNotContain ("Exception", Log);
	}
}
