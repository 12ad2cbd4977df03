/*
 * Builds single UI components on bare game objects, sets their fields by hand and drives them
 * through their public calls, then checks texts, positions and draw records. Make, Text and At
 * create the objects. Game.Wait lets play time pass so that slides can finish, and Engine.Frame
 * advances a single frame. Slides are read as y positions measured from a start of 0, unless a
 * test sets another start. GUI placements are read back from GUI.drawn on a 1024 by 768 screen,
 * where X, Y, W and H act as percentages of that screen.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The parts other scripts call, each run from a short call in the running game.
/// </summary>
public class PartsTests : Play {
	/// <summary>
	/// Lets the started game run for two seconds before each test builds its parts.
	/// </summary>
	public PartsTests () {
		Menu ();
	}

	/// <summary>
	/// Makes a new GameObject with the given name and adds T to it, so later lookups and draw
	/// records can be matched by that name.
	/// </summary>
	static T Make<T> (string name) where T : Component {
		return new GameObject (name).AddComponent<T> ();
	}

	static TextMesh Text (string name) { return Make<TextMesh> (name); }

	/// <summary>
	/// Places a new object at x 0 and the given height. The slide assertions compare only y against
	/// this start.
	/// </summary>
	static Transform At (string name, float y) {
		var t = new GameObject (name).transform;
		t.position = new Vector3 (0, y, 0);
		return t;
	}

	[Fact]
	public void MainGuiPadsCountersAndSlidesPowerupsAndRevive () {
		var gui = Make<MainGUI> ("gui");
		gui.coinAmmount = Text ("coins");
		gui.distanceAmmount = Text ("distance");
		gui.reviveShop = At ("reviveShop", 0);
		gui.revivePickup = At ("revivePickup", 0);
		gui.revive = At ("revive", 0);
		gui.powerupIcons = new List<Transform> { At ("magnet", -5), At ("shield", -5) };
		gui.powerupMovement = 2;
		gui.powerupMovementTime = 0.5f;
		gui.spaceBetween = 1.5f;
		// With one stored revive, Setup is expected to switch the hidden revive-shop object on.
		SaveManager.revive = 1;
		gui.reviveShop.gameObject.SetActive (false);
		gui.Setup (new [] { false, false });
		Assert.True (gui.reviveShop.gameObject.activeInHierarchy);
		// Distance is padded to five digits and coins to four, so 42 reads "00042" and 7 reads
		// "0007".
		gui.UpdateDistance (42);
		gui.UpdateCoins (7);
		Assert.Equal ("00042", gui.distanceAmmount.text);
		Assert.Equal ("0007", gui.coinAmmount.text);
		// Adding the same icon twice must still leave it only one powerupMovement above its start:
		// -5 + 2 = -3 once the 0.5 s slide ends.
		gui.AddPowerupButton ("shield");
		gui.AddPowerupButton ("shield");
		Game.Wait (0.6f);
		Assert.Equal (-3f, gui.powerupIcons [1].position.y, 3);
		// Disabling puts the icon straight back at its start height of -5 and hides it, with no
		// wait needed.
		gui.DisablePowerupButton ("shield");
		Assert.False (gui.powerupIcons [1].gameObject.activeInHierarchy);
		Assert.Equal (-5f, gui.powerupIcons [1].position.y);
		// ShowRevive(true) hides the revive shop and slides revive from 0 to -3.
		gui.ShowRevive (true);
		Assert.False (gui.reviveShop.gameObject.activeInHierarchy);
		Game.Wait (0.6f);
		Assert.Equal (-3f, gui.revive.position.y, 3);
		gui.HideRevive ();
		Assert.False (gui.revive.gameObject.activeInHierarchy);
		gui.revivePickup.gameObject.SetActive (false);
		gui.RevivePickedUp ();
		Assert.True (gui.revivePickup.gameObject.activeInHierarchy);
		// Reset puts the padded zeros back into both counters.
		gui.Reset ();
		Assert.Equal ("00000", gui.distanceAmmount.text);
		Assert.Equal ("0000", gui.coinAmmount.text);
	}

	[Fact]
	public void MainMenuFillsItsTextsAndSlidesItsPanels () {
		var menu = Make<MainMenu> ("menu");
		menu.coinAmmount = Text ("coins");
		menu.bestDistance = Text ("best");
		menu.missionTexts = new [] { Text ("mission") };
		menu.missionStats = new [] { Text ("stat") };
		menu.powerUpNumbers = new [] { Text ("number") };
		menu.powerUpPrices = new [] { Text ("price") };
		menu.Info = At ("info", 0);
		menu.about = At ("about", 0);
		menu.missionMenu = At ("missions", 0);
		menu.audioButton = Make<SpriteRenderer> ("audio");
		menu.audioButtonTextures = new [] { new Sprite ("sound on"), new Sprite ("sound off") };
		menu.audioButton.sprite = menu.audioButtonTextures [0];
		Game.Wait (0.1f);
		// The arguments are coins, best distance, mission texts, mission stats, power-up counts
		// and prices. Best distance is shown with an "M" after it.
		menu.Setup (120, 300, new [] { "run" }, new [] { "1/3" }, new [] { "2" }, new [] { "500" });
		Assert.Equal ("120", menu.coinAmmount.text);
		Assert.Equal ("300M", menu.bestDistance.text);
		Assert.Equal ("500", menu.powerUpPrices [0].text);
		// Opening the three panels together leaves info at -7.75, about at 7.75 and missions at -5
		// after 0.6 s.
		menu.InfoActivated (0.5f);
		menu.AboutActivated (0.5f);
		menu.MissionsActivated (0.5f);
		Game.Wait (0.6f);
		Assert.Equal (-7.75f, menu.Info.position.y, 3);
		Assert.Equal (7.75f, menu.about.position.y, 3);
		Assert.Equal (-5f, menu.missionMenu.position.y, 3);
		menu.InfoActivated (0.5f);
		// While a panel is still open, HideMenu is expected to return the time it was given. On
		// the next call nothing is open, so it returns 0. After the wait, info and missions are
		// back at 0.
		Assert.Equal (0.5f, menu.HideMenu (0.5f));
		Assert.Equal (0f, menu.HideMenu (0.5f));
		Game.Wait (0.6f);
		Assert.Equal (0f, menu.Info.position.y, 3);
		Assert.Equal (0f, menu.missionMenu.position.y, 3);
		// Each toggle swaps between the two sprites, starting from the first.
		menu.AudioToggle ();
		Assert.Equal ("sound off", menu.audioButton.sprite.name);
		menu.AudioToggle ();
		Assert.Equal ("sound on", menu.audioButton.sprite.name);
	}

	[Fact]
	public void AboutDeactivatedBringsAboutBackAndLeavesInfo () {
		var menu = Make<MainMenu> ("menu");
		menu.Info = At ("info", 0);
		menu.about = At ("about", 0);
		Game.Wait (0.1f);
		menu.InfoActivated (0.5f);
		menu.AboutActivated (0.5f);
		Game.Wait (0.6f);
		// Closing about alone brings it back to 0 and leaves info open. The next InfoActivated
		// therefore closes info, back to 0, while AboutActivated reopens about at 7.75.
		menu.AboutDeactivated (0.5f);
		Game.Wait (0.6f);
		Assert.Equal (0f, menu.about.position.y, 3);
		menu.InfoActivated (0.5f);
		menu.AboutActivated (0.5f);
		Game.Wait (0.6f);
		Assert.Equal (0f, menu.Info.position.y, 3);
		Assert.Equal (7.75f, menu.about.position.y, 3);
	}

	[Fact]
	public void FinishAndPauseMenusSlideInAndOut () {
		var finish = Make<FinishMenu> ("finish");
		finish.coinAmmount = Text ("coins");
		finish.distanceAmmount = Text ("distance");
		finish.missionTexts = new [] { Text ("mission") };
		finish.missionStats = new [] { Text ("stat") };
		finish.yMovement = 4;
		finish.audioButton = Make<SpriteRenderer> ("audio");
		finish.audioButtonSprites = new [] { new Sprite ("sound on"), new Sprite ("sound off") };
		// The arguments are missions, their stats, coins, distance and a time of 0.5. Distance is
		// shown with an "M" after it.
		finish.Setup (new [] { "run" }, new [] { "done" }, 12, 345, 0.5f);
		Assert.Equal ("12", finish.coinAmmount.text);
		Assert.Equal ("345M", finish.distanceAmmount.text);
		Assert.Equal ("done", finish.missionStats [0].text);
		finish.UpdateAudioButton ();
		Assert.Equal ("sound on", finish.audioButton.sprite.name);
		// The whole menu slides up by yMovement, from 0 to 4. Hide brings it back to 0 and
		// deactivates its object.
		Game.Wait (0.6f);
		Assert.Equal (4f, finish.transform.position.y, 3);
		finish.Hide (0.5f);
		Game.Wait (0.6f);
		Assert.Equal (0f, finish.transform.position.y, 3);
		Assert.False (finish.gameObject.activeInHierarchy);

		var pause = Make<PauseMenu> ("pause");
		pause.top = At ("top", 0);
		pause.main = At ("main", 0);
		pause.topMovementY = 3;
		pause.mainMovementY = 6;
		pause.missionTexts = new [] { Text ("mission") };
		pause.missionStats = new [] { Text ("stat") };
		// top moves down by topMovementY, from 0 to -3, while main moves up by mainMovementY, from
		// 0 to 6. Hide returns both to 0.
		pause.Setup (new [] { "run" }, new [] { "1/3" }, 0.5f);
		Assert.Equal ("run", pause.missionTexts [0].text);
		Game.Wait (0.6f);
		Assert.Equal (-3f, pause.top.position.y, 3);
		Assert.Equal (6f, pause.main.position.y, 3);
		pause.Hide (0.5f);
		Game.Wait (0.6f);
		Assert.Equal (0f, pause.top.position.y, 3);
		Assert.Equal (0f, pause.main.position.y, 3);
	}

	[Fact]
	public void NotificationTakesTheFirstFreeSlotAndFreesItAfterDisplay () {
		var notes = Make<MissionNotification> ("notes");
		notes.notifications = new [] { At ("note 0", 0), At ("note 1", 0) };
		notes.texts = new [] { Text ("text 0"), Text ("text 1") };
		notes.yMovement = 2;
		notes.displayTime = 1;
		notes.speed = 0.5f;
		Game.Wait (0.1f);
		// The two slots take the first two messages. The third finds no free slot and is dropped,
		// so both texts stay as they were.
		notes.ShowNotification ("first");
		notes.ShowNotification ("second");
		notes.ShowNotification ("dropped");
		Assert.Equal ("first", notes.texts [0].text);
		Assert.Equal ("second", notes.texts [1].text);
		// After the 0.5 s slide, slot 0 sits one yMovement down at -2 and slot 1 two down at -4.
		Game.Wait (0.6f);
		Assert.Equal (-2f, notes.notifications [0].position.y, 3);
		Assert.Equal (-4f, notes.notifications [1].position.y, 3);
		// Once displayTime has passed and the slide back is over, slot 0 is at 0 and free again,
		// so the next message goes there.
		Game.Wait (1.5f);
		Assert.Equal (0f, notes.notifications [0].position.y, 3);
		notes.ShowNotification ("third");
		Assert.Equal ("third", notes.texts [0].text);
	}

	/// <summary>
	/// These return the rect of the first draw record owned by b, and whether any such record
	/// exists.
	/// </summary>
	static Rect Drawing (Behaviour b) { return GUI.drawn.Find (d => d.owner == b).rect; }
	static bool Draws (Behaviour b) { return GUI.drawn.Exists (d => d.owner == b); }

	[Fact]
	public void ButtonsSlideInTakeAClickAndSlideOut () {
		var button = Make<Button> ("button");
		button.frames = new List<Texture> { new Texture2D ("up"), new Texture2D ("down") };
		button.X = 10; button.Y = 20; button.W = 10; button.H = 10;
		// With onActivate the button is not drawn until Activate is called. The pause button, set
		// to onStart, is drawn at once.
		button.moveFrom = Button.movFrom.Right;
		button.startOption = Button.startOpt.onActivate;
		var pause = Make<pauseButton> ("pauseButton");
		pause.frames = button.frames;
		pause.X = 50; pause.Y = 50; pause.W = 10; pause.H = 10;
		pause.startOption = pauseButton.startOpt.onStart;
		Game.Wait (0.1f);
		Assert.False (Draws (button));
		Assert.True (Draws (pause));
		button.Activate ();
		// One frame after Activate, a button coming from the right starts beyond the screen width.
		// After 0.7 s it rests at X 10% of 1024, which is 102.4.
		Engine.Frame ();
		Assert.True (Drawing (button).x > Screen.width);
		Game.Wait (0.7f);
		Assert.Equal (102.4f, Drawing (button).x, 1);
		Assert.True (Game.Click ("button"));
		// A release is reported only once, so the second read returns false.
		Assert.True (button.isHitReleased ());
		Assert.False (button.isHitReleased ());
		// Input y counts up from the bottom, so 768 - 422 puts the press at GUI y 422. That lies
		// inside the pause rect, which spans y 384 to 460.8 (Y 50%, H 10% of 768) and x 512 to
		// 614.4.
		Input.mousePosition = new Vector3 (563, 768 - 422, 0);
		Input.SetMouseButton (true);
		Engine.Frame ();
		// While held, the pause button draws its second frame, shifted down by 1% of 768, which is
		// 7.68. On release it goes back to 384, and the release is reported as a hit.
		Assert.Equal (384f + 7.68f, Drawing (pause).y, 1);
		Assert.Equal ("down", GUI.drawn.Find (d => d.owner == pause).content);
		Input.SetMouseButton (false);
		Engine.Frame ();
		Assert.Equal (384f, Drawing (pause).y, 1);
		Assert.True (pause.isHitReleased ());
		// DeActivate slides the button out, and after 0.7 s it is no longer drawn.
		button.DeActivate ();
		Game.Wait (0.7f);
		Assert.False (Draws (button));
	}

	[Fact]
	public void LabelsSlideAndNumbersDrawTheirDigits () {
		var label = Make<Label> ("label");
		label.frame = new Texture2D ("label");
		label.X = 10; label.Y = 10; label.W = 20; label.H = 10;
		label.moveFrom = Label.movFrom.Up;
		var pause = Make<pauseLabel> ("pauseLabel");
		pause.frame = label.frame;
		pause.X = 40; pause.W = 10; pause.H = 10;
		pause.startOption = pauseLabel.startOpt.onActivate;
		var bg = Make<LabelBg> ("bg");
		bg.frame = label.frame;
		bg.W = 100; bg.H = 100;
		bg.initialDelay = 0.5f;
		var number = Make<NumLabel> ("number");
		for (int i = 0; i < 10; i++)
			number.frames.Add (new Texture2D ("digit " + i));
		number.X = 50; number.W = 2; number.H = 5;
		number.value = 305;
		// After 0.2 s the label moving from above is still on its way, somewhere short of its
		// target y of 76.8. The pause label, the background with its 0.5 s delay and the number
		// are not drawn yet.
		Game.Wait (0.2f);
		Assert.InRange (Drawing (label).y, -99f, 76f);
		Assert.False (Draws (pause) || Draws (bg) || Draws (number));
		pause.Activate ();
		number.Activate ();
		Game.Wait (1.2f);
		// As percentages of 1024 by 768, X 10, Y 10, W 20 and H 10 give 102.4, 76.8, 204.8 and
		// 76.8. The pause label's X 40 gives 409.6, and the background's 100 by 100 covers the
		// whole screen.
		Assert.Equal (new Rect (102.4f, 76.8f, 204.8f, 76.8f).ToString (), Drawing (label).ToString ());
		Assert.Equal (409.6f, Drawing (pause).x, 1);
		Assert.Equal (new Rect (0, 0, 1024, 768).ToString (), Drawing (bg).ToString ());
		// 305 is drawn as one record per digit, most significant first. Each digit is 2% of 1024,
		// or 20.48, wide, so the third starts at 512 + 40.96.
		List<GUIDraw> digits = GUI.drawn.FindAll (d => d.owner == number);
		Assert.Equal (new [] { "digit 3", "digit 0", "digit 5" }, digits.ConvertAll (d => d.content).ToArray ());
		Assert.Equal (512f + 2 * 20.48f, digits [2].rect.x, 1);
		label.DeActivate ();
		pause.DeActivate ();
		number.DeActivate ();
		// The background is never deactivated, so only the three deactivated parts are checked for
		// being gone.
		Game.Wait (0.7f);
		Assert.False (Draws (label) || Draws (pause) || Draws (number));
	}

	[Fact]
	public void CalOnGuiScalesAndRenderingLayerIsSet () {
		var cal = Make<CalOnGUI> ("cal");
		// On this screen sizes are halved, as GetFactor's y of 0.5 shows. 200 becomes 100, and the
		// rect centred on (512, 0) starts at 462, -50.
		Assert.Equal (new Rect (462, -50, 100, 100).ToString (), cal.SetGUI (1024, 0, 200).ToString ());
		// SetGUI_Left anchors x at the left edge: 200 halved gives 100. y is still centred: 500 -
		// 25 = 475.
		Assert.Equal (new Rect (100, 475, 200, 50).ToString (), cal.SetGUI_Left (200, 1000, 400, 100).ToString ());
		Assert.Equal (0.5f, cal.GetFactor ().y);
		Assert.Equal (new Rect (462, 743, 100, 50).ToString (), cal.SetGUI (1024, 768, 200, 100, 1024, 1536).ToString ());
		// For one call the screen is 2048 wide, and the rect centres on (1024, 384) with size 100
		// by 50. The finally block restores the width of 1024 so later tests see the usual screen.
		Screen.width = 2048;
		try {
			Assert.Equal (new Rect (974, 359, 100, 50).ToString (), cal.SetGUI (1024, 768, 200, 100, false, false).ToString ());
		} finally {
			Screen.width = 1024;
		}
		var layered = Make<SpriteRenderer> ("layered");
		var layer = layered.gameObject.AddComponent<SetRenderingLayer> ();
		layer.sortingLayer = "UI";
		layer.sortingOrder = 3;
		// After a short run, SetRenderingLayer is expected to have copied its layer name and order
		// onto the SpriteRenderer on the same object.
		Game.Wait (0.1f);
		Assert.Equal ("UI", layered.sortingLayerName);
		Assert.Equal (3, layered.sortingOrder);
	}
}
