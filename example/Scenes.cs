// The engine's part for this game: its four scenes, built in code. Names are the ones the scripts
// look up; art is blank placeholders named after what they show; widgets get distinct places.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Ground pieces go on this layer and the character's ground mask is built from it (1 &lt;&lt;
	/// 8 = 256), so both follow this one value.
	/// </summary>
	public const int GroundLayer = 8;
	/// <summary>
	/// Static, so a texture made once under a name is handed out again for that name in every later
	/// scene.
	/// </summary>
	static Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D> ();
	/// <summary>
	/// The next free grid cell; each scene that places widgets resets it to 0 before its first
	/// widget.
	/// </summary>
	static int slot;

	public static void Register () {
		Engine.AddScene (0, "Logo", Logo);
		Engine.AddScene (1, "Menu", Menu);
		Engine.AddScene (2, "Loading", Loading);
		Engine.AddScene (3, "CaveScene", CaveScene);
	}

	static Texture2D Tex (string name) {
		Texture2D t;
		if (!textures.TryGetValue (name, out t))
			textures [name] = t = new Texture2D (name);
		return t;
	}

	static GameObject Obj (string name, float x = 0, float y = 0, GameObject parent = null) {
		var go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		// Set after parenting, so x and y are relative to the parent: GroundCheck at (0, -1) under
		// the character sits one unit below it.
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	// Sets a field the scene file would set, public or serialized private.
	static void Set (object target, string field, object value) {
		// GetField gives null for a name the type lacks, so such a call throws; private fields
		// declared in a base class are not found this way.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}

	static SpriteRenderer Art (GameObject go, string name, bool enabled = true) {
		var r = go.AddComponent<SpriteRenderer> ();
		r.sprite = new Sprite (name);
		r.enabled = enabled;
		return r;
	}

	// The next free cell of a 10 x 10 grid over the screen, in percent.
	static void Place (object widget, int w = 8, int h = 8) {
		// Cell to percent: slot 23 gives X = 3 * 10 + 1 = 31 and Y = 2 * 10 + 1 = 21. An 8-wide
		// widget leaves a gap of 2 before the next cell. From slot 100 on, Y reaches 101, past the
		// screen.
		Set (widget, "X", slot % 10 * 10 + 1);
		Set (widget, "Y", slot / 10 * 10 + 1);
		Set (widget, "W", w);
		Set (widget, "H", h);
		slot++;
	}

	// A button or label at the next free place, with its art and how it starts.
	static T Widget<T> (string name, object start) where T : Component {
		var w = Obj (name).AddComponent<T> ();
		// GetField with no flags finds public fields only: a type with a public "frames" field
		// gets its normal and pressed textures, and any other type gets one "frame".
		if (typeof(T).GetField ("frames") != null)
			Set (w, "frames", new List<Texture> { Tex (name), Tex (name + " pressed") });
		else
			Set (w, "frame", Tex (name));
		Set (w, "startOption", start);
		Place (w);
		return w;
	}

	static NumLabel Num (string name) {
		var n = Obj (name).AddComponent<NumLabel> ();
		// Added in order, so frame i shows digit i.
		for (int i = 0; i < 10; i++)
			n.frames.Add (Tex (name + " digit " + i));
		// A 2 by 6 cell, narrower than a widget's default 8 by 8.
		Place (n, 2, 6);
		return n;
	}

	static void Background (string name) {
		var bg = Obj (name).AddComponent<LabelBg> ();
		bg.frame = Tex (name);
		// 100 by 100 percent covers the whole screen, and it takes no grid slot.
		bg.W = 100;
		bg.H = 100;
		bg.moveFrom = LabelBg.movFrom.None;
	}

	static void Services () {
		Obj ("GameAttribute").AddComponent<GameAttribute> ();
		Obj ("AdMobPluginBanner").AddComponent<AdMobPluginBanner> ();
	}

	static void Logo () {
		// Back to the top-left cell for this scene's widgets.
		slot = 0;
		Background ("logo");
		Obj ("SyrivelLogo").AddComponent<SyrivelLogo> ();
	}

	static void Menu () {
		slot = 0;
		Background ("menu background");
		foreach (string b in new [] { "playBtn", "settings", "about", "sound", "help", "more", "facebook", "twitter", "home", "helpHome",
			"backBtn", "playBtn2", "buyMagnet", "buy5xCoin", "buySheild", "buyUniStart", "buyreLife",
			"metroCircusBtn", "cycleBoyBtn", "fishingCatBtn", "xlMotoBtn", "closeAppBtn", "yes", "no" })
			Widget<Button> (b, Button.startOpt.onActivate);
		foreach (string l in new [] { "muteSound", "overlay", "aboutScreen", "helpScreen", "policyScreen", "headerShop", "exitLabel", "rateMeLabel",
			"magnetNotification", "5xCoinNotification", "sheildNotification", "unicornNotification", "reLifeNotification",
			"magnetNotificationPurchased", "fivexCoinNotificationPurchased", "sheildNotificationPurchased",
			"unicornNotificationPurchased", "reLifeNotificationPurchased" })
			Widget<Label> (l, Label.startOpt.onActivate);
		// The 42 widgets above fill slots 0 to 41, so totalCoins takes slot 42: X 21, Y 41.
		Num ("totalCoins");
		Services ();
		Obj ("MenuControl").AddComponent<MenuControl> ();
	}

	/// <summary>
	/// Places nothing on the grid, so slot is left as it was.
	/// </summary>
	static void Loading () {
		var go = Obj ("loading");
		go.AddComponent<CalOnGUI> ();
		var bar = go.AddComponent<loadingPbar> ();
		bar.useShowPercent = true;
		bar.textureProgressBar_Frame = Tex ("progress frame");
		bar.textureProgressBar_Color = Tex ("progress colour");
		bar.rect_progressbar = new Rect (224, 1100, 1600, 100);
		bar.rect_percent_text = new Rect (1024, 900, 300, 100);
	}

	// A piece's collider is centred on its place, as its sprite is; pieces laid a piece's width
	// apart meet.
	static GameObject Ground (string name, float width) {
		var g = Obj (name);
		g.tag = "ground";
		g.layer = GroundLayer;
		var box = g.AddComponent<BoxCollider2D> ();
		// 20 high with its centre 10 down, the box spans y from -20 to 0 about the piece, so its
		// top edge is at the piece's own height.
		box.size = new Vector2 (width, 20);
		box.center = new Vector2 (0, -10);
		Art (g, name);
		return g;
	}

	static GameObject Pickup (string name, Item.TypeItem type, bool taken = true) {
		var go = Obj (name);
		// Rock and tree are built with taken false and stay Untagged; the other pickups are tagged
		// Item.
		go.tag = taken ? "Item" : "Untagged";
		go.AddComponent<Item> ().typeItem = type;
		var c = go.AddComponent<CircleCollider2D> ();
		c.isTrigger = true;
		Art (go, name);
		// The same object comes back, now marked a prefab.
		return Engine.Prefab (go);
	}

	static void CaveScene () {
		slot = 0;
		Widget<pauseButton> ("pause", pauseButton.startOpt.onStart);
		foreach (string b in new [] { "retry", "resume", "quit", "reLifeBtn", "reLifeCancel" })
			Widget<pauseButton> (b, pauseButton.startOpt.onActivate);
		foreach (string l in new [] { "pauseScreenOverlay", "restartLoadScene", "relifeLabel" })
			Widget<pauseLabel> (l, pauseLabel.startOpt.onActivate);
		foreach (string b in new [] { "jump", "hit", "uniJump", "uniHit", "activateMagnet", "activateFivex", "activateSheild",
			"GameOverRetry", "GameOverQuit", "GameOverShop", "ShopPlayBtn", "buyMagnet", "buy5xCoin", "buySheild", "buyUniStart", "buyreLife" })
			Widget<Button> (b, Button.startOpt.onActivate);
		Widget<Label> ("coinSymbol", Label.startOpt.onStart);
		foreach (string l in new [] { "GameOverBgOverLay", "jumpToast", "hitToast", "unicornTransferToast", "headerShop", "header",
			"magnetNotification", "5xCoinNotification", "sheildNotification", "unicornNotification", "reLifeNotification",
			"magnetNotificationPurchased", "fivexCoinNotificationPurchased", "sheildNotificationPurchased",
			"unicornNotificationPurchased", "reLifeNotificationPurchased" })
			Widget<Label> (l, Label.startOpt.onActivate);
		// These five numbers take slots 42 to 46, after the 42 widgets above.
		foreach (string n in new [] { "currentDistance", "currentCoins", "bestDistance", "totalCoins", "totalCoinsOnShop" })
			Num (n);

		// The character: runs at 15 a second, a jump gives 17 up against gravity 29.4.
		var ch = Obj ("2D Character", -9.045844f, 2.879091f);
		ch.tag = "Player";
		Art (ch, "character");
		var body = ch.AddComponent<Rigidbody2D> ();
		body.gravityScale = 3;
		ch.AddComponent<BoxCollider2D> ().size = new Vector2 (1, 2);
		ch.AddComponent<CircleCollider2D> ().center = new Vector2 (0, -0.82f);
		ch.AddComponent<PolygonCollider2D> ().enabled = false;
		ch.AddComponent<Animator> ();
		Obj ("GroundCheck", 0, -1, ch);
		Obj ("UniGroundCheck", 0, -1, ch);
		Obj ("CeilingCheck", 0, 1, ch);
		var magnet = Obj ("magnet", 0, 0, ch);
		magnet.AddComponent<Magnet> ();
		var field = magnet.AddComponent<CircleCollider2D> ();
		field.isTrigger = true;
		field.radius = 6;
		Art (Obj ("shield", 0, 0, ch), "shield", false);
		Art (Obj ("Uni_Effect", 1, 0, ch), "unicorn dash", false);
		var explosion = Obj ("explosion");
		Art (explosion, "explosion");
		// One explosion prefab serves both the rocket and the player's health.
		Engine.Prefab (explosion);
		var rocket = Obj ("rocket");
		rocket.AddComponent<Rigidbody2D> ().gravityScale = 0;
		rocket.AddComponent<BoxCollider2D> ().isTrigger = true;
		rocket.AddComponent<Rocket> ().explosion = explosion;
		Art (rocket, "rocket");
		var gun = Obj ("Gun", 1, 0, ch);
		gun.AddComponent<Gun> ().rocket = Engine.Prefab (rocket);
		gun.AddComponent<AudioSource> ().enabled = false;
		var control = ch.AddComponent<PlatformerCharacter2D> ();
		control.magnet = magnet;
		// The mask holds only bit 8, the ground layer.
		Set (control, "whatIsGround", (LayerMask)(1 << GroundLayer));
		Set (control, "jumpForce", 850f);
		ch.AddComponent<Platformer2DUserControl> ();
		var health = ch.AddComponent<PlayerHealth> ();
		health.ouchClips = new [] { new AudioClip ("ouch") };
		health.explosion = explosion;

		// At 70 wide and centred at x 5, the start ground spans x from -30 to 40, with its top at
		// y 0.5.
		Ground ("StartGround", 70).transform.position = new Vector3 (5, 0.5f, 0);

		var cam = Obj ("Main Camera", 13.01575f, -1.366024f);
		cam.tag = "MainCamera";
		// The world position is set again with z -10, as Obj always gives z 0.
		cam.transform.position = new Vector3 (13.01575f, -1.366024f, -10);
		// Half-height 10, so the view is 20 units high.
		cam.AddComponent<Camera> ().orthographicSize = 10;
		cam.AddComponent<SmoothCamera2D> ().target = ch.transform;
		var enemy = Obj ("enemy");
		enemy.tag = "Enemy";
		enemy.AddComponent<Rigidbody2D> ().gravityScale = 0;
		enemy.AddComponent<BoxCollider2D> ();
		enemy.AddComponent<Enemy> ();
		Art (enemy, "enemy");
		Engine.Prefab (enemy);
		foreach (string s in new [] { "enemySpawn", "enemySpawn2" }) {
			// Children of the camera, 16 units to its right, so they move with the view.
			var spawner = Obj (s, 16, 0, cam).AddComponent<SpawnScript> ();
			spawner.obj = new [] { enemy };
			// Only the first spawner starts enabled.
			spawner.enabled = s == "enemySpawn";
		}

		var world = Obj ("BgWorld").AddComponent<BgWorld> ();
		world.spawn_Prefab = Engine.Prefab (Obj ("spawn"));
		for (int k = 0; k < 9; k++) {
			// Pieces 0 to 3 are 36 wide and pieces 4 to 8 are 48.
			var g = Ground ("ground " + k, k < 4 ? 36 : 48);
			g.AddComponent<BgItem> ();
			world.gnd_Prefab.Add (Engine.Prefab (g));
		}
		world.item_Prefab.Add (Pickup ("rock", Item.TypeItem.Rock, false));
		world.item_Prefab.Add (Pickup ("tree", Item.TypeItem.Tree, false));
		world.item_Prefab.Add (Pickup ("coin", Item.TypeItem.Coin));
		world.item_Prefab.Add (Pickup ("power-up 2x", Item.TypeItem.PowerUp2X));
		world.item_Prefab.Add (Pickup ("power-up magnet", Item.TypeItem.PowerUpMagnet));
		world.item_Prefab.Add (Pickup ("power-up transform", Item.TypeItem.PowerUpTransform));

		// Below the level, from past the start ground on.
		var remover = Obj ("Remover", 500045, -30);
		// About this point, the strip is 1,000,000 wide and 10 high, so it spans x from 45 to
		// 1,000,045 and y from -35 to -25. It begins just past the start ground's right edge at
		// 40.
		var strip = remover.AddComponent<BoxCollider2D> ();
		strip.isTrigger = true;
		strip.size = new Vector2 (1000000, 10);
		var splash = Obj ("splash");
		Art (splash, "splash");
		var removing = remover.AddComponent<Remover> ();
		removing.splash = Engine.Prefab (splash);
		removing.character = ch;

		Obj ("Clouds").AddComponent<Animator> ();
		var life = Obj ("UI_life Display");
		// Two units up, so the life bar rides above the character.
		life.AddComponent<FollowPlayer> ().offset = new Vector3 (0, 2, 0);
		Art (Obj ("lifebar", 0, 0, life), "life bar");
		var music = Obj ("SoundManager");
		// The manager and its source start disabled; SoundManager's Start, which plays the music,
		// runs only once it is turned on.
		music.AddComponent<SoundManager> ().enabled = false;
		var source = music.AddComponent<AudioSource> ();
		source.clip = new AudioClip ("music");
		source.enabled = false;
		Obj ("explosionParticle").AddComponent<AudioSource> ().enabled = false;
		var score = Obj ("score");
		score.AddComponent<GUIText> ();
		score.AddComponent<scoreScript> ();
		var coins = Obj ("coin");
		coins.AddComponent<GUIText> ();
		coins.AddComponent<coinScript> ();
		var bonus = Obj ("bonus", 20, 1.5f);
		bonus.AddComponent<CircleCollider2D> ().isTrigger = true;
		bonus.AddComponent<powerUpScript> ();
		Art (bonus, "bonus");

		Services ();
		// The shop's Update runs after GameControl's, so Escape in the shop has the last word.
		Obj ("GameControl").AddComponent<GameControl> ();
		Obj ("shop").AddComponent<shopControl> ().enabled = false;
	}
}
