// The levels of the build list, as the engine would load them from the scenes: the objects that
// the scripts look up or are handed, with the fields an inspector would set. Art is blank.
using UnityEngine;

public static class Levels {
	/// <summary>
	/// Build list order: the index of a name here is its level index. Host.Start looks a name up
	/// with Array.IndexOf on this array, and Register adds builders in this same order, so level i
	/// is built under names[i].
	/// </summary>
	public static readonly string[] names = { "MainManu", "ArcharRun", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7" };

	/// <summary>
	/// Engine.Reset clears the level list, so this must run after Reset and before Engine.Load. It
	/// adds nine entries.
	/// </summary>
	public static void Register () {
		Engine.AddLevel (names [0], MainManu);
		Engine.AddLevel (names [1], ArcharRun);
		// Indices 0 and 1 have their own builders, so the loop starts at 2 and covers indices 2
		// through 8.
		for (int i = 2; i < names.Length; i++) Engine.AddLevel (names [i], Platform);
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so whatever is built here is
	/// part of the loaded level. The transform.parent setter keeps the world position. A child made
	/// under a camera at (0,6,-10) first gets local (0,-6,10), which At then overwrites.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged") {
		var g = new GameObject (name);
		g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// This sets localPosition, so for a child the numbers are offsets from the parent. With
	/// identity rotations, CoinMove under the camera at (0,8,-12) with At(-5,3,10) ends at world
	/// (-5,11,-2).
	/// </summary>
	static GameObject At (this GameObject g, float x, float y, float z) {
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	/// <summary>
	/// Host.Touches and Physics.OverlapSphere only count enabled colliders. Only objects passed
	/// through Solid can take part in trigger and collide commands or be found by an overlap query.
	/// </summary>
	static GameObject Solid (this GameObject g) {
		g.AddComponent<BoxCollider> ();
		return g;
	}

	/// <summary>
	/// An inactive object is skipped by GameObject.Find, FindGameObjectWithTag and the host's ui
	/// listing. Its children are skipped too, because activeInHierarchy checks every parent.
	/// </summary>
	static GameObject Hidden (this GameObject g) {
		g.SetActive (false);
		return g;
	}

	/// <summary>
	/// A tile is a root object, solid and tagged, that carries a TilesScript.
	/// </summary>
	static GameObject Tile (string name, string tag) {
		GameObject g = Obj (name, null, tag).Solid ();
		g.AddComponent<TilesScript> ();
		return g;
	}

	// A button whose click the UI sends as OnClick to its own ButtonClick.
	static GameObject Named (string name, GameObject parent) {
		GameObject g = Obj (name, parent);
		g.AddComponent<ButtonClick> ();
		return g;
	}

	/// <summary>
	/// The object is tagged with its own name, so Audio("Music") gives an object named and tagged
	/// Music. The AudioSource is returned, not the object.
	/// </summary>
	static AudioSource Audio (string name) {
		return Obj (name, null, name).AddComponent<AudioSource> ();
	}

	static UILabel Label (string name, GameObject parent) {
		return Obj (name, parent).AddComponent<UILabel> ();
	}

	static void MainManu () {
		GameObject ui = Obj ("UI Root");
		GameObject menu = Obj ("Menu", ui);
		GameObject quit = Obj ("QuitDialog", ui).Hidden ();
		// The same GameObject references are handed to MainManuSounds and QuitScript below, so all
		// three scripts act on one set of objects.
		var click = ui.AddComponent<ButtonClick> ();
		click.loading = Obj ("Loading", ui);
		click.musicon = Obj ("MusicOn", menu);
		click.musicoff = Obj ("MusicOff", menu);
		click.soundon = Named ("SoundOn", menu);
		click.soundoff = Named ("SoundOff", menu);
		// These buttons get their own ButtonClick, but no script field refers to them.
		foreach (string name in new[] { "RateUs", "MoreGame", "Share", "Shop" }) Named (name, menu);
		Named ("Yes", quit);
		Named ("No", quit);
		var sounds = ui.AddComponent<MainManuSounds> ();
		sounds.musicon = click.musicon;
		sounds.musicoff = click.musicoff;
		sounds.soundon = click.soundon;
		sounds.soundoff = click.soundoff;
		var back = ui.AddComponent<QuitScript> ();
		back.ui = menu;
		back.loading = click.loading;
		back.quitUI = quit;
		Audio ("Music").gameObject.AddComponent<MusicOff> ();
		Audio ("Sounds").gameObject.AddComponent<Soundoff> ();

		// The MainCamera tag is what Camera.main looks for. Since there is no parent, (0,6,-10) is
		// a world position.
		GameObject cam = Obj ("Main Camera", null, "MainCamera").At (0, 6, -10);
		cam.AddComponent<Camera> ();
		cam.AddComponent<CameraMoving> ();
		cam.AddComponent<MainManuCamera> ();
		var path = Obj ("GeneralScript", null, "GeneralScript").AddComponent<MainMauPathGeneration> ();
		// StartTile stays in the level. The tiles below go through Engine.Prefab, which takes them
		// out of Engine.objects, so they get no Start or Update and serve only as templates for
		// Instantiate.
		path.StraightTile = Tile ("StartTile", "StraightTile");
		path.StraightFirstTile = 4;
		path.Straight = new[] { Engine.Prefab (Tile ("dungeon_straight", "StraightTile")) };
		path.Corridor = new[] { Engine.Prefab (Tile ("grandroom_corridorpiece_1", "CorridorPiece")) };
		path.CrossRoad = Engine.Prefab (Tile ("crossroad", "CrossRoad"));
	}

	static void ArcharRun () {
		// One blank clip fills every sound field in this level: the rider's arrow and jump sounds
		// and each gem's coinsound.
		var clip = new AudioClip ();
		GameObject ui = Obj ("UI Root");
		GameObject control = Obj ("GameControl", ui);
		var click = ui.AddComponent<ButtonClick> ();
		click.GameControl = control;
		// Both start hidden. The same objects are given to ScoreGame and PauseScript, so whichever
		// script activates them changes what the others see.
		click.PauseButton = Obj ("PauseButton", ui).Hidden ();
		click.saveme = Obj ("SaveMeButton", ui).Hidden ();

		GameObject general = Obj ("General Script", null, "GeneralScript");
		var score = general.AddComponent<ScoreGame> ();
		score.GameControl = control;
		// DeadScore and DeadGems sit under this hidden object. Host.Status prints only labels
		// whose object is active in the hierarchy, so those two appear only once DeadControl is
		// activated.
		score.DeadControl = Obj ("DeadControl", ui).Hidden ();
		score.SaveMebtn = click.saveme;
		score.GX1 = Obj ("GX1", control);
		score.GX2 = Obj ("GX2", control);
		score.Scorelable = Label ("Score", control);
		score.Gemslable = Label ("Gems", control);
		score.keylabel = Label ("Keys", control);
		score.Scorelbl = Label ("DeadScore", score.DeadControl);
		score.Gemslbl = Label ("DeadGems", score.DeadControl);
		var pause = general.AddComponent<PauseScript> ();
		pause.GameControl = control;
		pause.PauseButton = click.PauseButton;

		foreach (string name in new[] { "AudioHorseRunning", "AudioPlayerDeath", "audiocoin" }) Audio (name).gameObject.AddComponent<Soundoff> ();
		Audio ("Music").gameObject.AddComponent<MusicOff> ();

		// The horse, archer, magnet point and main camera are children of spin, so they move with
		// its transform. The At values below are offsets from spin.
		GameObject spin = Obj ("spinScene", null, "Spinscene");
		spin.AddComponent<AudioSource> ();
		GameObject horse = Obj ("Horse", spin, "Horse").Solid ();
		horse.AddComponent<AudioSource> ();
		GameObject archer = Obj ("archer", spin, "archer").At (0, 2, 0).Solid ();
		archer.AddComponent<Animation> ();
		archer.AddComponent<Rigidbody> ();
		archer.AddComponent<AudioSource> ();
		archer.AddComponent<PlayerScript> ();
		horse.AddComponent<HorseScript> ().archer = archer;
		Obj ("Magnetpoint", spin, "Magnetpoint").At (0, 2, 3).Solid ().AddComponent<MagnetpointScipt> ();
		GameObject cam = Obj ("Main Camera", spin, "MainCamera").At (0, 8, -12);
		cam.AddComponent<Camera> ();
		Obj ("CoinMove", cam, "CoinMove").At (-5, 3, 10);
		// This camera is not tagged MainCamera, so Camera.main never returns it. TopLeft and
		// BottomRight are children of the main camera, not of this one.
		var view = Obj ("ViewportCamera").AddComponent<Camera> ().gameObject.AddComponent<UIViewport> ();
		view.topLeft = Obj ("TopLeft", cam).At (-4, 3, 10).transform;
		view.bottomRight = Obj ("BottomRight", cam).At (4, -3, 10).transform;

		GameObject arrow = Obj ("Arrow", null, "Arrow").Solid ();
		arrow.AddComponent<ArrowMovement> ();
		var rider = spin.AddComponent<player> ();
		rider.archer = archer.transform;
		rider.PrevoiusSpeedHorse = 20;
		rider.SpeedLeftRight = 15;
		rider.movementposition = 3.2f;
		rider.RightHand = Obj ("RightHand", archer).At (0.5f, 1.5f, 0.5f);
		rider.Arrow = Engine.Prefab (arrow);
		rider.arrow = clip;
		rider.Horsejumpsound = clip;
		spin.AddComponent<TilesCreates> ();

		var path = general.AddComponent<PathGeneration> ();
		path.StraightTile = Tile ("StartTile", "StraightTile");
		path.StraightFirstTile = 5;
		GameObject plain = Engine.Prefab (Tile ("dungeon_straight", "StraightTile"));
		// The hurdle and zombie tiles get their children before Engine.Prefab runs at 164 and 165.
		// Prefab removes children recursively, so Hurdle and Zombie leave the level with their
		// tiles. Objects added after that call would stay in the level.
		GameObject hurdle = Tile ("dungeon_hurdle", "StraightTile");
		Obj ("Hurdle", hurdle, "Hurdle").At (0, 1, 0).Solid ();
		GameObject zombies = Tile ("dungeon_zombie", "StraightTile");
		GameObject zombie = Obj ("Zombie", zombies, "Zombie").At (-3, 0, 5).Solid ();
		zombie.AddComponent<Animation> ();
		zombie.AddComponent<ZombieScript> ();
		Engine.Prefab (hurdle);
		Engine.Prefab (zombies);
		// Twelve entries made from four prefabs: plain 3 times, hurdle 4, zombies 4 and
		// dungeoncorridor_1 once.
		path.Straight = new[] { plain, hurdle, zombies, hurdle, zombies, plain, hurdle, zombies, hurdle, zombies, plain, Engine.Prefab (Tile ("dungeoncorridor_1", "StraightTile")) };
		// As with the hurdle tile, the Hurdle child is added before Prefab is called at 169.
		GameObject hall = Tile ("dungeon_corridor_hurdle", "CorridorPiece");
		Obj ("Hurdle", hall, "Hurdle").At (0, 1, 10).Solid ();
		path.Corridor = new[] { Engine.Prefab (Tile ("grandroom_corridorpiece_1", "CorridorPiece")), Engine.Prefab (hall) };
		path.CrossRoad = Engine.Prefab (Tile ("crossroad", "CrossRoad"));
		path.GemsStraightTile = Gems ("GemsStraight", clip);
		path.GemsCorridortTile = Gems ("GemsCorridor", clip);
		path.Magnet = Engine.Prefab (Obj ("Magnet", null, "Magnet").Solid ());
		path.SaveMe = Engine.Prefab (Obj ("SaveMe", null, "SaveMe").Solid ());
		path.Speedup = Engine.Prefab (Obj ("Speedup", null, "Speedup").Solid ());
		path.Multiplier = Engine.Prefab (Obj ("Multiplier", null, "Multiplier").Solid ());
	}

	/// <summary>
	/// The loop runs for z = -4, 0 and 4, giving three BlueGem children that share the one clip.
	/// The whole group is returned as a prefab.
	/// </summary>
	static GameObject Gems (string name, AudioClip clip) {
		GameObject group = Obj (name);
		group.AddComponent<GemsParentDelete> ();
		for (int z = -4; z <= 4; z += 4) Obj ("BlueGem", group, "BlueGem").At (0, 1, z).Solid ().AddComponent<BlueGems> ().coinsound = clip;
		return Engine.Prefab (group);
	}

	// One platform layout, loaded under each of the seven level names.
	static void Platform () {
		// The camera is a child of this object, so with the runner at (0,1,0) it sits at world
		// (0,6,-10) and follows the runner.
		GameObject runner = Obj ("Player").At (0, 1, 0).Solid ();
		runner.AddComponent<Animator> ();
		runner.AddComponent<Rigidbody> ();
		GameObject cam = Obj ("Main Camera", runner, "MainCamera").At (0, 5, -10);
		cam.AddComponent<Camera> ();
		var move = runner.AddComponent<MovementPlayer> ();
		move.speed = 10;
		move.jumpSpeed = 8;
		move.camera = cam;
		move.play1 = new Texture2D ();
		move.play2 = new Texture2D ();
		move.play3 = new Texture2D ();
		move.play4 = new Texture2D ();
		move.play5 = new Texture2D ();
		move.play6 = new Texture2D ();
		move.play7 = new Texture2D ();
		// Tagged as named, so that the host can find them for a contact.
		Obj ("Ground", null, "Ground").Solid ();
		// Host.Contact picks the nearest match by distance. From the player at z 1, a contact with
		// Item_Coin_A reaches the coin at z 20 before the one at z 30.
		Obj ("Item_Coin_A", null, "Item_Coin_A").At (0, 1, 20).Solid ();
		Obj ("Item_Coin_A", null, "Item_Coin_A").At (0, 1, 30).Solid ();
		Obj ("movecollider", null, "movecollider").At (0, 0, 60).Solid ();
		Obj ("Water", null, "Water").At (0, -5, 90).Solid ();
		Obj ("TileCollider", null, "TileCollider").At (0, 1, 120).Solid ();
		// TowerEnd gets no collider. Host.Touches rejects it, so a trigger or collide with this
		// tag reports that no active object has the tag.
		Obj ("TowerEnd", null, "TowerEnd").At (0, 0, 150);
	}
}
