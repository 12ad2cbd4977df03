/*
 * Checks the game's stored values and level tables directly. GameAttribute setters and totals are
 * checked against the PlayerPrefs keys they write, Item pickups are checked in a loaded level, and
 * the style sequence, styles and coin tables are built by BgStyles and BgLut without a scene.
 * PlayerPrefs are emptied before each test, so any stored value a test reads was written during
 * that test.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the game rests on: stored values and totals, pickups, and the level tables as BgWorld
/// reads them.
/// </summary>
public class RuleTests : Play {
	[Fact]
	public void StoredValuesUseTheKeysTheirReadersRead () {
		var ga = new GameObject ("state").AddComponent<GameAttribute> ();
		ga.setMagnetPower ("Activated");
		ga.setSheildPower ("Activated");
		ga.setCoinPower ("Activated");
		ga.setRelife ("Activated");
		ga.setStartUnicorn ("Activated");
		// Each setter writes its own key, and the key names do not always match the setter names;
		// for example, setRelife writes "relifePower".
		foreach (string key in new [] { "MagnetPower", "sheildPower", "coinPower", "relifePower", "uniStartPower" })
			Assert.Equal ("Activated", PlayerPrefs.GetString (key));
		ga.setSound ("soundDisble");
		ga.setJumpToast ("DeActivateJumpToast");
		ga.setHitToast ("DeActivatehitToast");
		ga.setuniToast ("DeActivateuniToast");
		Assert.Equal ("soundDisble", PlayerPrefs.GetString ("sound"));
		Assert.Equal ("DeActivateJumpToast", PlayerPrefs.GetString ("JumpToast"));
		Assert.Equal ("DeActivatehitToast", PlayerPrefs.GetString ("hitToast"));
		Assert.Equal ("DeActivateuniToast", PlayerPrefs.GetString ("uniToast"));
	}

	[Fact]
	public void TotalsAddThisRunsCoinsAndKeepTheBestDistance () {
		var ga = new GameObject ("state").AddComponent<GameAttribute> ();
		// setCoins adds this run's coin count to the stored total: 100 + 7 = 107.
		ga.updateCoins (100);
		ga.coin = 7;
		ga.setCoins ();
		Assert.Equal (107f, PlayerPrefs.GetFloat ("totalCollectedCoins"));
		ga.distance = 300;
		// The stored best distance only rises, so 300 stays after a later run of 20.
		ga.saveDist ();
		ga.distance = 20;
		ga.saveDist ();
		Assert.Equal (300f, PlayerPrefs.GetFloat ("bestDistance"));
		// 120 equals the last distance, 20, plus 100.
		Assert.Equal (120f, ga.powerUpMaxDist);
	}

	[Fact]
	public void StateComesFromStoredValuesAndDistanceStopsWhilePaused () {
		PlayerPrefs.SetString ("sound", "soundEnable");
		PlayerPrefs.SetString ("uniStartPower", "Activated");
		var ga = new GameObject ("state").AddComponent<GameAttribute> ();
		Assert.True (ga.soundEnable);
		Assert.True (ga.Unicorn);
		// With time stopped, a second of play adds no distance. timeScale is set back to 1 before
		// the assertion, so a failure does not leave the clock frozen for later tests.
		Time.timeScale = 0;
		Game.Wait (1);
		ga.CountDistance (10);
		Time.timeScale = 1;
		Assert.Equal (0f, ga.distance);
		Game.Wait (1);
		ga.CountDistance (10);
		Assert.True (ga.distance > 0.1f);
	}

	[Fact]
	public void ACoinCountsTwiceWhileMultipliedAndPowerUpsTurnOn () {
		Level ();
		Item coin = GameObject.Find ("CoinGrp[0][0][0]").GetComponent<Item> ();
		// A collected coin adds 1, is parked at (-100, -100) and marked inactive. A second ItemGet
		// on the same coin with a multiplier of 2 adds 2, giving 3.
		coin.ItemGet ();
		Assert.Equal (1f, GameAttribute.instance.coin);
		Assert.Equal (new Vector3 (-100, -100, 0), coin.transform.position);
		Assert.False (coin.itemActive);
		PlatformerCharacter2D.instance.isMultiply = true;
		GameAttribute.instance.multiplyValue = 2;
		coin.ItemGet ();
		Assert.Equal (3f, GameAttribute.instance.coin);
		// Between them, the items at [0][3][0] to [0][5][0] turn on double coins, the magnet and
		// unicorn form.
		GameObject.Find ("Item[0][3][0]").GetComponent<Item> ().ItemGet ();
		GameObject.Find ("Item[0][4][0]").GetComponent<Item> ().ItemGet ();
		GameObject.Find ("Item[0][5][0]").GetComponent<Item> ().ItemGet ();
		Assert.True (GameAttribute.instance.powerUp2xEn);
		Assert.True (GameAttribute.instance.powerUpMagnetEn);
		Assert.True (GameAttribute.instance.Unicorn);
	}

	[Fact]
	public void StyleSequenceStartsOnTheFirstPairsAndWraps () {
		var styles = new BgStyles ();
		styles.initStyleSeq ();
		int count = styles.StyleSeq.getNumStyleSeq ();
		Assert.Equal (new [] { 1, 5 }, styles.StyleSeq.getStyleSeq ());
		// Reading at the last index gives the final pair, {31, 33}, and wraps the index to 0.
		// resetId also goes back to the first pair, {1, 5}.
		styles.StyleSeq.setCurId (count - 1);
		Assert.Equal (new [] { 31, 33 }, styles.StyleSeq.getStyleSeq ());
		Assert.Equal (0, styles.StyleSeq.getCurId ());
		styles.StyleSeq.setCurId (5);
		styles.StyleSeq.resetId ();
		Assert.Equal (new [] { 1, 5 }, styles.StyleSeq.getStyleSeq ());
	}

	[Fact]
	public void StylesHoldTheirPiecesByRowAndEndOnTheEndPoint () {
		var styles = new BgStyles ();
		styles.initBgStyles ();
		BaseStylesHorz seven = styles.BgStyleObj [7];
		// Style 7 holds two pieces in row 4 and four in row 2, each piece being five ints padded
		// with zeros. Style 45 has none in row 2, and addChars(3, 9, 5, 0) leaves row 9 empty.
		Assert.Equal (2, seven.getNumChars (4));
		Assert.Equal (4, seven.getNumChars (2));
		Assert.Equal (new [] { 1, 4, 26, 0, 0 }, seven.getChars (4, 1));
		Assert.Equal (new [] { 7, 2, 31, 0, 0 }, seven.getChars (2, 3));
		Assert.Equal (0, seven.getFirstCharName ());
		Assert.Equal (0, styles.BgStyleObj [45].getNumChars (2));
		seven.addChars (3, 9, 5, 0);
		Assert.Equal (0, seven.getNumChars (9));
	}

	[Fact]
	public void CoinTablesGiveTheGridAndArcs () {
		var lut = new BgLut ();
		lut.initBgLut ();
		// Table 0 holds nine points starting at x -3, table 3 starts at x -4, and table 5 is
		// empty.
		Assert.Equal (9, lut.BgLutObj [0].getNumVal ());
		Assert.Equal (-3f, lut.BgLutObj [0].getX (0));
		Assert.Equal (1f, lut.BgLutObj [0].getY (1), 2);
		Assert.Equal (-4f, lut.BgLutObj [3].getX (0));
		Assert.Equal (2f, lut.BgLutObj [3].getY (8));
		Assert.Equal (3f, lut.BgLutObj [4].getY (0));
		Assert.Equal (0, lut.BgLutObj [5].getNumVal ());
	}
}
