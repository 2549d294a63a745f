/*
 * Plays the level scene through simulated keys, taps and touches, then checks the printed board,
 * the shaman's facing, the HUD labels, sounds, logged events and saved prefs. Every test starts
 * with Play, which starts the world on a text map, seeds prefs, optionally picks a control scheme
 * and loads a level. The helpers below read state back: Board flattens the map, Facing reads the
 * yaw, Shows, Shown and Lit check visibility, and the win-view properties inspect the
 * GameOverWinView on "Camera - Win". Tests that call Play more than once start again from
 * World.Start with the map they pass.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level scene and the rules it rests on, played as a player does.</summary>
public class LevelTests
{
	/// <summary>
	/// Default level for Play; its id is why the tests read prefs keys such as "LEVEL_1_1_Stars"
	/// and expect the event text "Undo {Level ID=LEVEL_1_1}".
	/// </summary>
	const Config.LEVEL_ID First = Config.LEVEL_ID.LEVEL_1_1;
	// A room with a goal no box can reach, so nothing wins by itself.
	const string Room = "#####\n#@  #\n#  .#\n#####\n\nd\n";
	// One box a step from its goal, with room to step back: the solution is one push.
	const string Push = "######\n# @$.#\n######\n\nd\n";

	/// <summary>
	/// Prefs are written after World.Start and before PlayLevel, so the level sees them when it
	/// loads. A null controls argument leaves the Controls pref unset, and the HUD test shows that
	/// this gives the right-hand D-pad.
	/// </summary>
	static void Play(string map, string controls = null, Config.LEVEL_ID id = First)
	{
		World.Start(map);
		// A player of a year ago who has declined the rate and more-games prompts.
		PlayerPrefs.SetString("FirstRunDate", System.DateTime.Now.AddYears(-1).Ticks.ToString());
		PlayerPrefs.SetInt("DontShowRateAgain", 1);
		PlayerPrefs.SetInt("DontShowMoreGamesAgain", 1);
		// The value must be one of the scheme names the tests use: "D-Pad Left", "Swipe" or
		// "Click".
		if (controls != null) PlayerPrefs.SetString("Controls", controls);
		Level.Instance.PlayLevel(id);
		// Every test's first check happens after this half second, so the level has finished
		// loading.
		Host.Run(0.5f);
	}

	/// <summary>
	/// Sends the keys one at a time in order, so A, D, Z is a step left, a step back and an undo of
	/// that step back.
	/// </summary>
	static void Keys(params KeyCode[] keys) { foreach (KeyCode key in keys) World.Key(key); }

	/// <summary>The board's rows as the start prints them, joined by '|'.</summary>
	static string Board() { return string.Join("|", Scenes.Board().Split('\n').Select(r => r.Trim()).Where(r => r.Length > 0)); }

	/// <summary>
	/// eulerAngles.y lies in [0, 360), so a left-facing shaman reads 270, not -90. The tests expect
	/// 90 after a move right and 0 after a move up.
	/// </summary>
	static int Facing() { return Mathf.RoundToInt(GameObject.Find("shaman").transform.eulerAngles.y); }

	static bool Shows(string text)
	{
		// Needs an exact text match on a label that Scenes.Visible accepts, so a label that exists
		// but is hidden counts as not shown.
		return Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().Any(l => l.text == text && Scenes.Visible(l));
	}

	static bool Shown(string name) { return Scenes.Find(name, 1) != null; }

	static bool Lit(string sprite) { return Scenes.Visible(World.Get<UISprite>(sprite)); }

	/// <summary>A finger down on one board point and up on another, through the main camera.</summary>
	static void Touch(Vector3 from, Vector3 to)
	{
		// Mouse down at the screen point of from, one frame, then mouse up at the screen point of
		// to. When both points are the same this is a tap, which is how the Click scheme is
		// driven.
		Host.MouseDown(Camera.main.WorldToScreenPoint(from));
		Host.Frame();
		Host.MouseUp(Camera.main.WorldToScreenPoint(to));
		// The half second lets any move the gesture starts finish before the board is read.
		Host.Run(0.5f);
	}

	static Vector3 PlayerAt { get { return GameObject.FindGameObjectWithTag("Player").transform.position; } }

	/// <summary>
	/// The x scale of the win view's Best object: the tests expect 0 after a win that sets no new
	/// best and 50 after one that does.
	/// </summary>
	static float BestBadge { get { return World.Get<GameOverWinView>("Camera - Win").Best.transform.localScale.x; } }

	static bool WinViewOpen { get { return World.Get<GameOverWinView>("Camera - Win").camera.enabled; } }

	[Fact]
	public void KeysMoveTheShamanOneCellFacingTheMoveAndWallsBlock()
	{
		Play(Room);
		World.Key(KeyCode.RightArrow);
		// The player starts at row 1, column 1 and moves one cell right.
		Assert.Equal("#####|# @ #|#  .#|#####", Board());
		Assert.Equal(90, Facing());
		World.Key(KeyCode.W);
		// W runs into the top wall, so the board does not change but the facing still turns to 0.
		Assert.Equal("#####|# @ #|#  .#|#####", Board());
		Assert.Equal(0, Facing());
		Keys(KeyCode.S, KeyCode.LeftArrow);
		Assert.Equal("#####|#   #|#@ .#|#####", Board());
		Assert.Equal(270, Facing());
		// Three steps: right, down and left. The blocked W is not counted.
		Assert.Equal("3", World.Text("Steps"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TheControlsSettingChoosesTheInput()
	{
		Play(Room, "D-Pad Left");
		// With the left-hand D-pad, only the left big pad is on screen.
		Assert.True(Shown("BigDPadLeft") && !Shown("BigDPadRight"));
		World.Tap("MoveRight");
		Touch(PlayerAt, PlayerAt + Vector3.right * 2);
		// The MoveRight button and a rightward swipe were both given, yet the board shows a single
		// step right.
		Assert.Equal("#####|# @ #|#  .#|#####", Board());

		Play(Room, "Swipe");
		Assert.False(Shown("MoveRight"));
		// Vector3.back on the board is one row down on the printed map, so this swipe moves the
		// player from row 1 to row 2.
		Touch(PlayerAt, PlayerAt + Vector3.back * 2);
		// A touch that starts and ends on the player gives no move, which the unchanged column in
		// the next assert confirms.
		Touch(PlayerAt, PlayerAt);
		Assert.Equal("#####|#   #|#@ .#|#####", Board());

		Play(Room, "Click");
		Assert.False(Shown("MoveRight"));
		// A click two cells to the right moves the player one cell toward that point, from column
		// 1 to column 2, not all the way to it.
		Touch(PlayerAt + Vector3.right * 2, PlayerAt + Vector3.right * 2);
		Assert.Equal("#####|# @ #|#  .#|#####", Board());
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void PushingMovesTheBoxOneCellWithASlide()
	{
		// After the blank line comes the solution, with moves separated by '-'; here it is three
		// pushes right.
		Play("#######\n#@$  .#\n#######\n\nd-d-d\n");
		World.Key(KeyCode.D);
		// One key moves the box one cell and the player into the box's old cell, and counts one
		// step.
		Assert.Equal("#######|# @$ .#|#######", Board());
		Assert.Equal("1", World.Text("Steps"));
		Assert.Contains("Slide", AudioController.Played);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void AWallOrASecondBoxBlocksAPush()
	{
		// D would push a box into a second box, and S would push the lower box into the wall below
		// it. Neither push happens, so the board is the same, Steps stays 0 and no Slide sound
		// plays.
		Play("######\n#@$$.#\n#$  .#\n##.###\n\nd\n");
		Keys(KeyCode.D, KeyCode.S);
		Assert.Equal("######|#@$$.#|#$  .#|##.###", Board());
		Assert.Equal("0", World.Text("Steps"));
		Assert.DoesNotContain("Slide", AudioController.Played);
	}

	[Fact]
	public void ACoveredGoalHidesItsMarkerAndLightsTheBox()
	{
		// The second goal on row 2 stays uncovered, so covering the first one does not win the
		// level.
		Play("#######\n#@$.  #\n#    .#\n#######\n\nd\n");
		// The goal at x 3 is the one beside the box on row 1.
		GameObject goal = GameObject.FindGameObjectsWithTag("Goal").First(g => g.transform.position.x == 3);
		GameObject box = GameObject.FindGameObjectWithTag("Box");
		Animation totem = box.GetComponentsInChildren<Animation>().Single();
		PlatformLightEffect light = goal.GetComponentInChildren<PlatformLightEffect>();
		Host.PressKey(KeyCode.D);
		Host.Run(0.1f);
		// A tenth of a second after the push onto the goal, the totem's "place" animation is
		// already playing.
		Assert.True(totem.IsPlaying("place"));
		Host.Run(4f);
		// Once the box settles on the goal, the goal's marker is fully transparent, the totem's
		// eye is at half alpha and the platform light stops its repeating Change.
		Assert.Equal(0f, goal.transform.FindChild("Marker").renderer.material.color.a);
		Assert.Equal(0.5f, totem.GetComponentInChildren<EyeController>().renderer.material.color.a, 3);
		Assert.False(light.IsInvoking("Change"));

		// A second push moves the box from column 3 to column 4, off the goal, and all three
		// states go back.
		World.Key(KeyCode.D);
		Host.Run(1f);
		Assert.Equal(0.5f, goal.transform.FindChild("Marker").renderer.material.color.a);
		Assert.Equal(0f, totem.GetComponentInChildren<EyeController>().renderer.material.color.a, 3);
		Assert.True(light.IsInvoking("Change"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void UndoTakesThePlayerAndBoxesBackOneStepFacingAsBefore()
	{
		Play("######\n#    #\n#@$ .#\n######\n\nd-d\n");
		// D pushes the box, then W moves up; the Z undoes only the W.
		Keys(KeyCode.D, KeyCode.W);
		World.Key(KeyCode.Z);
		Assert.Equal("######|#    #|# @$.#|######", Board());
		// Facing goes back to what it was before the undone move: 90 after the push, and 0 at the
		// start.
		Assert.Equal(90, Facing());
		World.Tap("UndoButton");
		Assert.Equal("######|#    #|#@$ .#|######", Board());
		Assert.Equal(0, Facing());
		// The key and the button each log one undo event tagged with the level.
		Assert.Equal(2, Flurry.Events.Count(e => e == "Undo {Level ID=LEVEL_1_1}"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void UndoGoesBackToTheFirstPositionAndNoFurther()
	{
		Play(Push);
		// After A and D, two undos reach the start position. The third Z finds no history, so it
		// neither moves anything nor logs an event, and the count stays at 2.
		Keys(KeyCode.A, KeyCode.D, KeyCode.Z, KeyCode.Z, KeyCode.Z);
		Assert.Equal("######|# @$.#|######", Board());
		Assert.Equal(2, Flurry.Events.Count(e => e.StartsWith("Undo")));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TheCheatCodeTurnsUndoOffAndThenDances()
	{
		Play("#####\n#   #\n# @ #\n#  .#\n#####\n\nd\n");
		// Up, up, down, down, left, right, left, right inside a 3×3 room, which the walls never
		// block.
		Keys(KeyCode.W, KeyCode.W, KeyCode.S, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.A, KeyCode.D);
		string board = Board();
		// The first undo after the sequence does not undo; it starts the dance animation and logs
		// its event instead.
		World.Key(KeyCode.Z);
		Assert.Equal(board, Board());
		Assert.True(GameObject.Find("shaman").animation.IsPlaying("gangnam"));
		Assert.Contains("Gangnam Style", Flurry.Events);
		// The next undo works again and changes the board.
		World.Key(KeyCode.Z);
		Assert.NotEqual(board, Board());
	}

	[Fact]
	public void RestartAndRetryReloadTheLevelAndGivingUpPromotesAtOnce()
	{
		Play(Push);
		World.Key(KeyCode.A);
		// Restarting puts back the starting board and sets Steps to 0.
		World.Tap("RestartLevel");
		Assert.Equal("######|# @$.#|######", Board());
		Assert.Equal("0", World.Text("Steps"));

		string promotion = Localization.instance.Get("PromotionTitle");
		// Each retry from the pause menu reloads the level. The promotion stays hidden until there
		// have been FirstFailurePopup retries; if that number were 3, it would be absent before
		// each of the three retries and shown after the third.
		for (int i = 0; i < EndGamePopupManager.Instance.FirstFailurePopup; i++)
		{
			Assert.False(Shows(promotion));
			World.Key(KeyCode.A);
			World.Tap("Pause");
			World.Tap("RetryLose");
			Assert.Equal("######|# @$.#|######", Board());
		}
		Assert.True(Shows(promotion));
		// This button closes the promotion, and then giving up from the pause menu brings it back
		// at once.
		World.Tap("Popup2Button2");
		Assert.False(Shows(promotion));
		World.Tap("Pause");
		World.Tap("FailLevel");
		Assert.True(Shows(promotion));

		Play(Push);
		World.Key(KeyCode.D);
		// Seven seconds is enough for the win view to open; CoveringTheLastGoalWinsTheLevel shows
		// it opens between 5.2 and 5.7 seconds after the winning push.
		Host.Run(7f);
		World.Tap("RetryWin");
		Assert.Equal("######|# @$.#|######", Board());
		Assert.False(WinViewOpen);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void CoveringTheLastGoalWinsTheLevel()
	{
		// The prefs are written when the winning key is handled. The door, camera, light and
		// particle effects follow over the next five seconds, and only after them does the win
		// view open.
		Play(Push);
		World.Key(KeyCode.D);
		Assert.Equal(3, PlayerPrefs.GetInt("LEVEL_1_1_Stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_1_1_Steps"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_1_2Available"));
		Assert.False(Shown("Steps"));
		Assert.DoesNotContain(Object.FindObjectsOfType(typeof(ParticleRenderer)).Cast<ParticleRenderer>(), t => t.renderer.enabled);
		// At 3.2 seconds the door glow is at half alpha and the door's "abrir" animation is
		// playing.
		Host.Run(3.2f);
		Assert.Equal(0.5f, GameObject.Find("GlowDoor1").renderer.material.color.a, 3);
		Assert.True(GameObject.Find("porta_v2").animation.IsPlaying("abrir"));
		Host.Run(2f);
		Assert.Equal(GameObject.Find("CameraMoveTo").transform.position, GameObject.Find("Main Camera").transform.position);
		Assert.Equal(new Color(0.65f, 0.88f, 1f, 0.5f), GameObject.Find("light").renderer.material.color);
		Assert.True(Object.FindObjectsOfType(typeof(ParticleRenderer)).Cast<ParticleRenderer>().All(t => t.renderer.enabled));
		Assert.False(WinViewOpen);
		Host.Run(0.5f);
		Assert.True(WinViewOpen);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TheWinNeedsEveryGoalCoveredForTwoTicksAndNoneWhileHelping()
	{
		// Two boxes and two goals. The first D covers only the top goal, so even after seven
		// seconds there is no win.
		Play("#######\n# @$. #\n#  $. #\n#######\n\nd-a-s-d\n");
		World.Key(KeyCode.D);
		Host.Run(7f);
		Assert.False(WinViewOpen);

		World.Tap("HelpButton");
		World.Tap("PopupYes");
		// A solution replayed by help covers every goal but gives no stars.
		Host.Run(4f);
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_1_1_Stars"));

		Keys(KeyCode.A, KeyCode.S);
		// A, S and D push the lower box onto its goal, and the Z pressed one 0.02-second frame
		// later undoes it. The goals are covered for a single frame only, and that does not count
		// as a win.
		Host.PressKey(KeyCode.D);
		Host.Frame(0.02f);
		Host.PressKey(KeyCode.Z);
		Host.Frame(0.02f);
		Host.Run(1f);
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_1_1_Stars"));
		// The same push, held this time, wins and writes stars.
		World.Key(KeyCode.D);
		Assert.NotEqual(0, PlayerPrefs.GetInt("LEVEL_1_1_Stars"));
	}

	[Fact]
	public void StarsGoByTheSolutionLength()
	{
		// The solution is one push. One step gives 3 stars. A, Z, D counts 2 real steps, because
		// an undo does not take a step back off the count, and gives 2 stars. A, D, D is 3 steps
		// and gives 1 star.
		Play(Push);
		World.Key(KeyCode.D);
		Assert.Equal(3, PlayerPrefs.GetInt("LEVEL_1_1_Stars"));
		Play(Push);
		Keys(KeyCode.A, KeyCode.Z, KeyCode.D);
		Assert.Equal(2, PlayerPrefs.GetInt("LEVEL_1_1_Stars"));
		Play(Push);
		Keys(KeyCode.A, KeyCode.D, KeyCode.D);
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_1_1_Stars"));
	}

	[Fact]
	public void ABestIsKeptOnlyWhenBeatenAndTheStarsTotalAlwaysReported()
	{
		Play(Push);
		// This message puts the game in its portal mode; the finally block switches the mode off
		// again for other tests.
		Kongregate.Instance.SendMessage("OnKongregateAPILoaded", "7|guest|token");
		try
		{
			// A win in 3 steps sets the best to 3.
			Keys(KeyCode.A, KeyCode.D, KeyCode.D);
			Host.Run(7f);
			World.Tap("RetryWin");
			Assert.Equal("3", World.Text("BestValue"));
			// Cleared so that the submission checked below can only come from the next win.
			World.Log.Clear();
			// A 5-step win does not beat 3, so the stored best and the badge stay, but the stars
			// total is still submitted.
			Keys(KeyCode.A, KeyCode.D, KeyCode.A, KeyCode.D, KeyCode.D);
			Host.Run(7f);
			Assert.Equal(3, PlayerPrefs.GetInt("LEVEL_1_1_Steps"));
			Assert.Equal(0f, BestBadge);
			Assert.Contains("ExternalCall kongregate.stats.submit(stars_collected, 1)", World.Log);
			World.Tap("RetryWin");
			// A 1-step win beats 3, so the stored best becomes 1 and the badge scales to 50.
			World.Key(KeyCode.D);
			Host.Run(7f);
			Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_1_1_Steps"));
			Assert.Equal(50f, BestBadge);
		}
		finally { Kongregate.isKongregate = false; }
	}

	[Fact]
	public void TheWinViewCountsUpTheRealStepsAndUndosAndShowsTheStars()
	{
		// For LEVEL_5_20 the win view offers Ending instead of GoToNextLevel.
		Play(Push, null, Config.LEVEL_ID.LEVEL_5_20);
		Keys(KeyCode.A, KeyCode.Z, KeyCode.D);
		Host.Run(6f);
		Assert.True(WinViewOpen);
		// The counters count up after the view opens, so this extra wait is needed before reading
		// them. Steps shows 2 and Undos shows 1 for A, Z, D.
		Host.Run(4f);
		Assert.Equal("2", World.Text("Label Number of Steps"));
		Assert.Equal("1", World.Text("Label Number of Undos"));
		Assert.True(Lit("SpriteStar1") && Lit("SpriteStar2") && !Lit("SpriteStar3"));
		Assert.True(Shown("Ending") && !Shown("GoToNextLevel"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void NextLevelLoadsTheNextAndTheTemplesAreSealedUntilSharedOrBought()
	{
		Play(Push);
		World.Key(KeyCode.D);
		Host.Run(7f);
		World.Tap("GoToNextLevel");
		// The next level loads with the same map that World.Start received.
		Assert.Equal("1 - 2", World.Text("Level"));
		Assert.Equal("######|# @$.#|######", Board());

		Play(Push, null, Config.LEVEL_ID.LEVEL_2_20);
		World.Key(KeyCode.D);
		Host.Run(7f);
		World.Tap("GoToNextLevel");
		// Going on from LEVEL_2_20 shows the temple-3 message and leaves the win view open.
		Assert.True(Shows(Localization.instance.Get("CantPlayTemple3")));
		Assert.True(WinViewOpen);

		Play(Push, null, Config.LEVEL_ID.LEVEL_1_20);
		World.Key(KeyCode.D);
		Host.Run(7f);
		World.Tap("GoToNextLevel");
		Assert.True(Shows(Localization.instance.Get("CantPlayTemple2")));
		// Two taps of this popup button, each followed by half a second, are enough to let
		// GoToNextLevel open temple 2.
		World.Tap("Popup3Button1");
		Host.Run(0.5f);
		World.Tap("Popup3Button1");
		Host.Run(0.5f);
		World.Tap("GoToNextLevel");
		Assert.Equal("2 - 1", World.Text("Level"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void HelpReplaysTheSolutionThenGivesThePlayerBackTheirGame()
	{
		Play("#######\n#@ $ .#\n#######\n\nd-d-d\n");
		World.Key(KeyCode.D);
		World.Tap("HelpButton");
		World.Tap("PopupYes");
		// While help replays the solution, the undo button is hidden and keys are ignored. The
		// board already shows the replay's end, with the box on the goal ('*').
		Assert.False(Shown("UndoButton"));
		World.Key(KeyCode.A);
		Assert.Equal("#######|#   @*#|#######", Board());
		Host.Run(2f);
		// After the replay, the player's own game comes back: one step taken and undo available
		// again.
		Assert.Equal("#######|# @$ .#|#######", Board());
		Assert.Equal("1", World.Text("Steps"));
		Assert.True(Shown("UndoButton"));
		World.Key(KeyCode.Z);
		Assert.Equal("#######|#@ $ .#|#######", Board());

		// The help script's own tap starts the same replay.
		GameObject.Find("GameController").SendMessage("OnClick");
		Host.Run(2f);
		Assert.Equal("#######|#   @*#|#######", Board());
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void PauseHoldsTheGameAndTheHelpUntilBack()
	{
		Play("#######\n#@ $ .#\n#######\n\nd-d-d\n");
		World.Tap("Pause");
		Assert.True(Shows("PAUSED"));
		// Pausing lowers the global volume to 0.6 and blocks moves; Escape unpauses and puts the
		// volume back to 1.
		Assert.Equal(0.6f, AudioController.GetGlobalVolume());
		World.Key(KeyCode.D);
		Assert.Equal("#######|#@ $ .#|#######", Board());
		World.Key(KeyCode.Escape);
		Assert.False(Shows("PAUSED"));
		Assert.Equal(1f, AudioController.GetGlobalVolume());

		World.Tap("HelpButton");
		UICamera.Tap(Scenes.Find("PopupYes", 1));
		Host.Run(0.2f);
		// A host-side pause 0.2 seconds into a help replay opens the pause menu and holds the
		// replay after its first push.
		Host.Pause(true);
		Host.Run(2f);
		Assert.True(Shows("PAUSED"));
		Assert.Equal("#######|# @$ .#|#######", Board());
		// Unpausing lets the held replay run to its end.
		World.Key(KeyCode.Escape);
		Assert.Equal("#######|#   @*#|#######", Board());
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TheHudShowsTheLevelTheBestTheControlsAndTheTutorialOnce()
	{
		// Uses no Play helper, so the prefs Play writes are missing: no Controls value and no
		// first-run date. This gives the right-hand D-pad and the first tutorial.
		World.Start(Room);
		PlayerPrefs.SetInt("LEVEL_1_3_Steps", 7);
		Level.Instance.PlayLevel(Config.LEVEL_ID.LEVEL_1_3);
		Host.Run(0.5f);
		Assert.Equal("1 - 3", World.Text("Level"));
		// BestValue shows the LEVEL_1_3_Steps pref.
		Assert.Equal("7", World.Text("BestValue"));
		Assert.True(Shown("BigDPadRight") && !Shown("BigDPadLeft") && Shown("LeftShopButton"));
		Assert.False(Shown("Time Frame"));
		Host.Run(0.5f);
		// The FPS label is filled in only after a further half second.
		Assert.Equal("60 fps", World.Text("FPS"));
		Assert.Equal("", World.Text("Version"));
		Assert.True(World.Get<FirstTutorial>("FirstTutorial").camera.enabled);
		World.Tap("CloseFirstTutorial");
		Assert.False(World.Get<FirstTutorial>("FirstTutorial").camera.enabled);

		// A mouse press 12 pixels inside the top-right corner switches to full screen.
		Host.MouseDown(new Vector3(Screen.width - 12, Screen.height - 12, 0));
		Host.Run(0.5f);
		Assert.True(Screen.fullScreen);

		World.Tap("RestartLevel");
		// After a restart the first tutorial is no longer shown.
		Assert.False(Shown("FirstTutorial"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TheLevelIsDressed()
	{
		Play("##########\n#@$.*****#\n#********#\n##########\n\nd\n");
		foreach (FloorColor floor in Object.FindObjectsOfType(typeof(FloorColor)).Cast<FloorColor>())
		{
			// Checkerboard colouring: Floor1 is on where x + z is even. For the tile at (2, -3),
			// the sum is -1, and -1 & 1 is 1, so the cell is odd and Floor2 is on.
			bool even = (Mathf.RoundToInt(floor.transform.position.x + floor.transform.position.z) & 1) == 0;
			Assert.True(floor.Floor1.activeSelf == even && floor.Floor2.activeSelf == !even);
		}
		foreach (GameObject box in GameObject.FindGameObjectsWithTag("Box"))
		{
			// Every box has a floor within one unit below it, and its single totem child is tinted
			// with red between 1 and 1.1, never pure white.
			Assert.Contains(Physics.RaycastAll(box.transform.position, Vector3.down, 1f), hit => hit.transform.name == "Floor");
			Transform totem = box.GetComponentsInChildren<RandomColor>().Single().transform;
			Assert.StartsWith("Totem_", totem.name);
			Color tint = totem.renderer.material.color;
			Assert.True(tint.r >= 1f && tint.r <= 1.1f && tint != Color.white);
		}
		// A tile just short of z -3 snaps to -3, on its checker colour.
		FloorColor tile = null;
		// The tile is built at z -2.98 and snaps to -3, then takes that cell's colour.
		Host.Build(() => tile = Scenes.Wire(Scenes.Obj("Floor", null, new Vector3(2, -1, -2.98f)).AddComponent<FloorColor>()));
		Assert.Equal(-3f, tile.transform.position.z);
		Assert.True(tile.Floor2.activeSelf && !tile.Floor1.activeSelf);
		Host.Run(1f);
		Renderer light = GameObject.Find("Light").renderer;
		Assert.Equal(0.2f, light.material.color.a, 3);
		// After one second the light's alpha is 0.2. Sampled every 0.1 seconds over the next 10
		// seconds, it reaches exactly 0.5 at least once.
		Assert.Contains(Enumerable.Range(0, 100).Select(i => { Host.Run(0.1f); return light.material.color.a; }), a => a == 0.5f);

		// This push covers the last open goal. Eight seconds later the Effect sprite is visible
		// and still turning.
		World.Key(KeyCode.D);
		Host.Run(8f);
		Transform effect = World.Get<UISprite>("Effect").transform;
		Assert.True(Lit("Effect"));
		float z = effect.eulerAngles.z;
		Host.Run(1f);
		Assert.NotEqual(z, effect.eulerAngles.z);
		Assert.Empty(World.Errors);
	}
}
