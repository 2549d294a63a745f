// A level scene (index = LEVEL_ID + 2) built from a text map: '#' wall, '$' box, '.' goal, '*' box
// on goal, '@' player, '+' player on goal, 'R' relic, floor elsewhere; after a blank line, the
// solution line that AutoResolution replays (moves w a s d joined by '-').
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static void Level(string map)
	{
		// Carriage returns go first, so a "\r\n\r\n" gap also splits here. For example, "#@.\n\nd"
		// gives parts {"#@.", "d"}. Only parts[1] is read as the solution, so any later blank-line
		// sections are ignored.
		string[] parts = map.Replace("\r", "").Split(new[] { "\n\n" }, System.StringSplitOptions.None);
		// Empty rows are dropped, such as one left by a trailing newline. Rows that hold only
		// spaces are kept and count toward the board's height.
		string[] rows = parts[0].Split('\n').Where(r => r.Length > 0).ToArray();
		// A map with no blank line gets an empty solution, so AutoResolution then receives only
		// the key line.
		string solution = parts.Length > 1 ? parts[1].Trim() : "";
		string key = global::Level.Instance.CurrentLevel.ToString();
		// TempleNumber must be an integer string, or int.Parse throws. The value later picks the
		// relic's name through RelicNames[temple - 1], so it has to lie between 1 and 5.
		int temple = int.Parse(global::Level.Instance.LevelList[(int)global::Level.Instance.CurrentLevel].TempleNumber);
		// The lambda captures the rows, solution, key and temple read here, so the build works
		// from this level's values.
		Host.Build(() => Level(rows, solution, key, temple));
	}

	/// <summary>
	/// Builds every object of a level scene from the parsed rows. The achievement list is read
	/// first because its unlocked icons become GameInfoController's sprites near the end.
	/// </summary>
	static void Level(string[] rows, string solution, string key, int temple)
	{
		List<AchievementItem> achievements = MakeAchievement().AchievementsList;
		MakePromotions();

		// The board.
		GameObject boxes = Obj("Boxes"), obstacles = Obj("Obstacles"), goals = Obj("Goals"), floor = Obj("Board");
		GameObject player = null;
		for (int r = 0; r < rows.Length; r++)
			for (int c = 0; c < rows[r].Length; c++)
			{
				char ch = rows[r][c];
				// Rows run down from z = rows - 1 to 0.
				var at = new Vector3(c, 0, rows.Length - 1 - r);
				if (ch == '#') { Obj("Wall", obstacles, at, "Obstacle").AddComponent<BoxCollider>(); continue; }
				// Only spaces with no '#' to their left on the same row are skipped as outside the
				// level. In "  # $ #", columns 0 and 1 get nothing, while column 3 and any spaces
				// after the last wall get floor.
				if (ch == ' ' && (c == 0 || !rows[r].Substring(0, c).Contains('#'))) continue;
				// Every non-wall cell that reaches here gets a tile, including boxes, goals, the
				// player, relics and unlisted characters. The checks below are not exclusive: '*'
				// makes a goal and a box, and '+' makes a goal and the player.
				FloorTile(floor, at);
				if (ch == '.' || ch == '*' || ch == '+') Goal(goals, at);
				if (ch == '$' || ch == '*') Box(boxes, at);
				if (ch == '@' || ch == '+') player = Player(at);
				if (ch == 'R') Relic(at, temple);
			}
		// Rows may differ in length, so the widest row sets the width.
		int width = rows.Max(r => r.Length);
		// The plane sits under the board's centre. For example, a map 7 wide and 5 tall puts it at
		// x 3, z 2, and y -1.6 is below the floor tiles at y -1.
		GameObject click = Obj("ClickPlane", null, new Vector3((width - 1) / 2f, -1.6f, (rows.Length - 1) / 2f));
		click.layer = LayerMask.NameToLayer("Click");
		// The collider is 4 units wider and deeper than the board, 2 on each side; 7 x 5 gives 11
		// x 9.
		click.AddComponent<BoxCollider>().size = new Vector3(width + 4, 0.1f, rows.Length + 4);
		GameObject swipe = Obj("SwipePlane", null, click.transform.position);
		swipe.layer = LayerMask.NameToLayer("Swipe");
		// The swipe plane copies the click plane's position and collider size; only its layer
		// differs.
		swipe.AddComponent<BoxCollider>().size = click.GetComponent<BoxCollider>().size;

		// The temple: door, glows, cameras.
		GameObject door = Obj("Door", null, new Vector3((width - 1) / 2f, 0, rows.Length + 1));
		// The animation clip is empty, with just a 2-second length, and is registered under the
		// name "abrir".
		Obj("porta_v2", door).AddComponent<Animation>().AddClip(new AnimationClip { length = 2f }, "abrir");
		Obj("light", door).AddComponent<MeshRenderer>();
		for (int i = 1; i <= 2; i++) Obj("Torch", door).AddComponent<ParticleRenderer>();
		for (int i = 1; i <= 6; i++) Obj("GlowDoor" + i, door).AddComponent<MeshRenderer>();
		// The camera sits 11.6 above the click plane, at y -1.6 + 11.6 = 10. The 90-degree x
		// rotation on the next line points it straight down.
		GameObject mainCamera = Obj("Main Camera", null, click.transform.position + new Vector3(0, 11.6f, 0), "MainCamera");
		mainCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
		Camera cam = mainCamera.AddComponent<Camera>();
		cam.orthographic = true;
		// An orthographic size is half the visible height, so rows / 2 + 1 leaves one unit above
		// and below. Five rows give 3.5, which shows 7 units.
		cam.orthographicSize = rows.Length / 2f + 1;
		// The door stands at z = rows + 1, two units past the top row. This marker sits 2 above it
		// and 6 toward the board.
		Obj("CameraMoveTo", null, door.transform.position + new Vector3(0, 2, -6));

		// The views, in NavigationController order: in game, pause, win, loading, lose.
		InGameView inGame = View<InGameView>("Camera - Game");
		PauseView pause = View<PauseView>("Camera - Pause");
		GameOverWinView win = View<GameOverWinView>("Camera - Win");
		LoadingView loading = View<LoadingView>("Camera - Loading");
		GameOverLoseView lose = View<GameOverLoseView>("Camera - Lose");
		inGame.PauseView = pause;
		// InputClick is read off the player built by Player(), which is why the map must have
		// produced one.
		player.GetComponent<InputClick>().CameraGame = inGame.camera;

		GameObject topLeft = Obj("Anchor Top Left", inGame.gameObject);
		topLeft.AddComponent<BoxCollider>();
		Label("Steps", topLeft, "0");
		Obj("Level", topLeft).AddComponent<UILabel>().gameObject.AddComponent<CurrentLevelTest>();
		Button<Pause>("Pause", topLeft, "Pause").PauseView = pause;
		Button<HelpButton>("HelpButton", topLeft, "Help").InGame = inGame;
		GameObject center = Obj("Anchor Center", inGame.gameObject);
		inGame.Best = Label("Best", center).gameObject;
		inGame.BestValue = Label("BestValue", center).gameObject;
		GameObject bottomRight = Obj("Anchor Bottom Right", inGame.gameObject);
		Button<RestartLevel>("RestartLevel", bottomRight, "Restart");
		Obj("FPS", bottomRight).AddComponent<UILabel>().gameObject.AddComponent<FPS>();
		Label("Version", bottomRight, "v1.0").gameObject.AddComponent<Version>();
		Obj("FullscreenButton", bottomRight).AddComponent<FullscreenButton>();
		GameObject bottomLeft = Obj("Anchor Bottom Left", inGame.gameObject);
		Button<UndoStep>("UndoButton", bottomLeft, "Undo");
		inGame.BigDPadLeft = DPad("BigDPadLeft", inGame.gameObject);
		inGame.BigDPadRight = DPad("BigDPadRight", inGame.gameObject);
		foreach (string side in new[] { "LeftShopButton", "RightShopButton" })
			Button<BuyButton>(side, inGame.gameObject, "Buy").gameObject.AddComponent<UISprite>();
		GameObject timeFrame = Obj("Time Frame", inGame.gameObject);
		InGameCounter counter = timeFrame.AddComponent<InGameCounter>();
		counter.TimeFrame = timeFrame;
		counter.Frame = Obj("Frame", timeFrame);
		counter.Frame.AddComponent<UISlicedSprite>();
		counter.TimeLeft = Label("TimeLeft", timeFrame);
		counter.RedColor = Color.red;

		// The object carries the "TutorialCam" tag, and its camera is added on the next line.
		FirstTutorial tutorial = Wire(Obj("FirstTutorial", null, tag: "TutorialCam").AddComponent<FirstTutorial>());
		tutorial.gameObject.AddComponent<Camera>();
		tutorial.FadeTime = 1f;
		tutorial.HoldTime = 2f;
		Button<CloseFirstTutorial>("CloseFirstTutorial", tutorial.gameObject, "OK");

		pause.InGameCamera = inGame.camera;
		pause.PreviousView = inGame;
		pause.anchorGameOverButtons = Obj("Anchor Game Over Buttons", pause.gameObject).AddComponent<UIAnchor>();
		pause.anchorGameOverButtons.gameObject.AddComponent<BoxCollider>();
		Label("Status", pause.gameObject, "PAUSED");
		pause.NavigationButtons = Obj("NavigationButtons", pause.gameObject);
		ChangePanelButton("ResumeButton", pause.NavigationButtons, "Resume", inGame);
		Button<RetryLose>("RetryLose", pause.NavigationButtons, "Retry");
		// Giving up opens the lose view (FailLevel itself only offers the full game).
		Button<FailLevel>("FailLevel", pause.NavigationButtons, "Give up").gameObject.AddComponent<ChangePanel>().NextView = lose;
		Button<GoToMenu>("GoToMenu", pause.NavigationButtons, "Menu");
		pause.ShopButton = Button<BuyButton>("ShopButton", pause.gameObject, "Buy").gameObject;

		Label("Label Number of Steps", win.gameObject, "0");
		Label("Label Number of Undos", win.gameObject);
		// Enumerable.Range(1, 3) yields 1, 2 and 3, so the stars are named SpriteStar1 to
		// SpriteStar3 and sit at indices 0 to 2.
		UISprite[] stars = Enumerable.Range(1, 3).Select(i => Obj("SpriteStar" + i, win.gameObject).AddComponent<UISprite>()).ToArray();
		win.Star1 = stars[0].gameObject;
		win.Star2 = stars[1].gameObject;
		win.Star3 = stars[2].gameObject;
		win.LoadingView = loading;
		win.AdvanceButton = Button<GoToNextLevel>("GoToNextLevel", win.gameObject, "Next").gameObject;
		win.AdvanceButton.GetComponent<GoToNextLevel>().LoadingView = loading;
		win.EndingButton = Button<ShowEnding>("Ending", win.gameObject, "Ending").gameObject;
		win.EndingButton.AddComponent<GoToMenu>();
		Button<RetryWin>("RetryWin", win.gameObject, "Retry");
		Button<GoToMenu>("GoToMenu", win.gameObject, "Menu");
		win.ShopButton = Button<BuyButton>("ShopButton", win.gameObject, "Buy").gameObject;
		win.Banner = Obj("Banner", win.gameObject);
		win.HouseAdBanner = Button<URLButton>("HouseAdBanner", win.Banner, "More games");
		win.Best = Label("Best", win.gameObject, "Best!").gameObject;
		// A zero scale makes the label render nothing until its scale is changed.
		win.Best.transform.localScale = Vector3.zero;
		win.Effect = Obj("Effect", win.gameObject);
		win.Effect.AddComponent<UISprite>();
		Rotate spin = win.Effect.AddComponent<Rotate>();
		spin.Camada = win.Effect;
		// This effect turns with a RotationTimer of 4, while the menu's Spin layers use 20.
		spin.RotationTimer = 4f;
		spin.Direction = 1;

		lose.LoadingView = loading;
		lose.GoToMenu = Button<GoToMenu>("GoToMenu", lose.gameObject, "Menu");
		lose.HouseAdBanner = Button<URLButton>("HouseAdBanner", lose.gameObject, "More games");
		Button<RetryLose>("RetryLose", lose.gameObject, "Retry");

		// The controllers.
		GameObject controller = Obj("GameController");
		GameController game = controller.AddComponent<GameController>();
		game.NextView = win;
		game.Boxes = boxes;
		game.Player = player;
		game.Obstacles = obstacles;
		AutoResolution help = controller.AddComponent<AutoResolution>();
		// The asset text is the key, a colon, a newline, then the moves. Key "3" with solution
		// "w-d" gives "3:\nw-d", and Key repeats the same key.
		help.InputFile = new TextAsset(key + ":\n" + solution);
		help.Key = key;
		GameInfoController info = Obj("GameInfoController").AddComponent<GameInfoController>();
		// When MakeAchievement filled the list, this yields ten achievement icons followed by the
		// five relic names, giving 15 sprites. Each starts disabled.
		foreach (string icon in achievements.Select(a => a.IconUnlocked).Concat(RelicNames))
		{
			UISprite sprite = Obj(icon, info.gameObject).AddComponent<UISprite>();
			sprite.spriteName = icon;
			sprite.enabled = false;
			info.SpriteList.Add(sprite);
		}
		Obj("Fade").AddComponent<UISlicedSprite>().enabled = false;
		MakePopup();
		MakeNotification();
		Obj("Advertisement").AddComponent<Advertisement>();
		// The view list order must match the in-game, pause, win, loading, lose order given above.
		Obj("NavigationController").AddComponent<NavigationController>().ViewList.AddRange(new GameView[] { inGame, pause, win, loading, lose });
	}

	/// <summary>
	/// These serve as sprite names for GameInfoController and as relic names, indexed by temple -
	/// 1; temple 2 maps to "Relic2Name".
	/// </summary>
	static readonly string[] RelicNames = { "Relic1Name", "Relic2Name", "Relic3Name", "Relic4Name", "Relic5Name" };

	/// <summary>
	/// The tile is placed one unit below its cell, so boxes, goals and the player at y 0 stand on
	/// it.
	/// </summary>
	static void FloorTile(GameObject board, Vector3 at)
	{
		GameObject tile = Obj("Floor", board, at + Vector3.down);
		tile.AddComponent<BoxCollider>();
		Wire(tile.AddComponent<FloorColor>());
	}

	static void Goal(GameObject goals, Vector3 at)
	{
		GameObject goal = Obj("Goal", goals, at, "Goal");
		// A trigger collider does not block movement, so boxes and the player can move onto the
		// goal cell.
		goal.AddComponent<BoxCollider>().isTrigger = true;
		Obj("Marker", goal).AddComponent<MeshRenderer>();
		Obj("Light", goal).AddComponent<MeshRenderer>().gameObject.AddComponent<PlatformLightEffect>();
		goal.AddComponent<GoalController>();
	}

	static void Box(GameObject boxes, Vector3 at)
	{
		GameObject box = Obj("Box", boxes, at, "Box");
		box.AddComponent<BoxCollider>();
		box.AddComponent<BoxController>();
		Obj("Shadow", box);
		RandomizeTotem totem = box.AddComponent<RandomizeTotem>();
		foreach (string name in new[] { "Totem_1", "Totem_2", "Totem_3" })
		{
			GameObject model = Obj(name, box);
			Animation animation = model.AddComponent<Animation>();
			animation.AddClip(new AnimationClip { length = 0.5f }, "place");
			animation.AddClip(new AnimationClip { length = 1f, wrapMode = WrapMode.Loop }, "idle");
			Obj("Eye", model).AddComponent<MeshRenderer>().gameObject.AddComponent<EyeController>();
			model.AddComponent<MeshRenderer>().gameObject.AddComponent<RandomColor>();
			typeof(RandomizeTotem).GetField(name).SetValue(totem, model);
		}
	}

	static GameObject Player(Vector3 at)
	{
		GameObject player = Obj("Player", null, at, "Player");
		// At 0.8, the player's collider is smaller than a one-unit cell.
		player.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
		GameObject shaman = Obj("shaman", player);
		Animation animation = shaman.AddComponent<Animation>();
		foreach (string clip in new[] { "idle1", "gangnam" }) animation.AddClip(new AnimationClip { length = 1f }, clip);
		shaman.AddComponent<AnimateShaman>();
		Obj("Plane", player).AddComponent<MeshRenderer>();
		player.AddComponent<PlayerController>();
		player.AddComponent<InputKeyboard>();
		player.AddComponent<InputDpad>();
		player.AddComponent<InputClick>();
		player.AddComponent<InputSwipe>();
		player.AddComponent<CheckVicinity>();
		return player;
	}

	/// <summary>
	/// RelicID and the link both use the temple number, and RelicNames[temple - 1] throws for a
	/// temple outside 1 to 5. Each relic gets five child meshes.
	/// </summary>
	static void Relic(Vector3 at, int temple)
	{
		GameObject go = Obj("Relic", null, at, "Relic");
		go.AddComponent<BoxCollider>().isTrigger = true;
		global::Relic relic = go.AddComponent<global::Relic>();
		relic.RelicID = temple;
		relic.RelicName = RelicNames[temple - 1];
		relic.Link = "https://example.com/relic" + temple;
		for (int i = 1; i <= 5; i++) relic.RelicMeshes.Add(Obj("RelicMesh" + i, go));
	}

	/// <summary>
	/// Builds the four direction buttons under one parent; the level makes two of these pads, left
	/// and right.
	/// </summary>
	static GameObject DPad(string name, GameObject parent)
	{
		GameObject pad = Obj(name, parent);
		Button<MoveUp>("MoveUp", pad, "^");
		Button<MoveLeft>("MoveLeft", pad, "<");
		Button<MoveRight>("MoveRight", pad, ">");
		Button<MoveDown>("MoveDown", pad, "v");
		return pad;
	}

	/// <summary>
	/// This plain-button form of the menu's Go has no MenuButton styling, and here it serves only
	/// the pause view's Resume.
	/// </summary>
	static ChangePanel ChangePanelButton(string name, GameObject parent, string text, GameView next)
	{
		ChangePanel button = Button<ChangePanel>(name, parent, text);
		button.NextView = next;
		return button;
	}
}
