/*
 * Drives the game through the World and Host harness to check the 24-hour countdown mode,
 * achievement progress and notifications, queued popups, relics and the win view. Each test sets
 * up PlayerPrefs, sends taps and keys, advances time with Host.Run, and then reads back prefs,
 * visible labels, cameras and logged side effects. Stored values are always written before the
 * menu or level starts, because the scene reads them when it loads. Play records today's rate and
 * more-games prompt times so that the random prompt after a win cannot add a popup. Shown and
 * Visible return the first visible widget with the given name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The 24-hour mode, achievements and notifications, popups and relics.</summary>
public class ModeTests
{
	/// <summary>
	/// Player, relic, box and goal in one row: the first D steps onto the relic, the second moves
	/// to the empty square, and the third pushes the box from column 4 onto the goal at column 5,
	/// which clears the level.
	/// </summary>
	const string RelicMap = "#######\n#@R $.#\n#######\n\nd-d-d\n";

	/// <summary>
	/// Before the purchase there is no countdown label and Button24h leads to the shop. After the
	/// purchase it starts level 1-1 with a countdown just under 24 hours, and that countdown is
	/// still shown back in the main menu.
	/// </summary>
	[Fact]
	public void TheBought24HourModeCountsADayDownInTheLevelAndTheMenu()
	{
		World.Start();
		World.MainMenu();
		Assert.Null(Shown("TimeLeft"));
		World.Tap("Button24h");
		Assert.True(World.Get<Camera>("View Camera Shop").enabled);
		Buy();
		World.Tap("Button24h");
		Assert.Empty(World.Errors);
		Assert.Equal("1 - 1", Shown("Level"));
		Assert.StartsWith("23:59:", Shown("TimeLeft"));
		Assert.Equal(1, PlayerPrefs.GetInt("24Hours Mode Active"));
		World.Tap("Pause");
		World.Tap("GoToMenu");
		World.Key(KeyCode.Escape);
		Assert.True(World.Get<Camera>("View Camera Main Menu").enabled);
		Assert.StartsWith("23:59:", Shown("TimeLeft"));
	}

	[Fact]
	public void Countdown_ResumesAtItsStoredLevelAndGoesOnInOrder()
	{
		// The stored level is zero-based, so stored level 5 resumes at "1 - 6".
		BoughtWith24h(5, TimeSpan.FromHours(2));
		World.Tap("Button24h");
		Assert.Equal("1 - 6", Shown("Level"));
		Assert.StartsWith("01:59:", Shown("TimeLeft"));
		// Pressing D wins the default board, and the 7 seconds let the win complete, which
		// advances the stored level from 5 to 6 before the next level is loaded.
		World.Key(KeyCode.D);
		Host.Run(7f);
		Assert.Equal(6, PlayerPrefs.GetInt("CurrentLevel24h"));
		World.Tap("GoToNextLevel");
		Assert.Empty(World.Errors);
		Assert.Equal("1 - 7", Shown("Level"));
	}

	[Fact]
	public void Countdown_EndsInTimeOnTheLastLevelWithItsAchievementsAndRecord()
	{
		// Stored level 99 is the last one, and it shows as "5 - 20" (99 = 4×20 + 19). Winning it
		// with 30 seconds left ends the mode: the flags are reset, achievements 6 and 9 are set,
		// and the record, kept as a tick count, is under those 30 seconds.
		BoughtWith24h(99, TimeSpan.FromSeconds(30));
		World.Tap("Button24h");
		Assert.Equal("5 - 20", Shown("Level"));
		Assert.StartsWith("00:00:", Shown("TimeLeft"));
		World.Key(KeyCode.D);
		Host.Run(3f);
		Assert.Empty(World.Errors);
		Assert.True(World.Get<Camera>("Camera - Ending").enabled);
		Assert.StartsWith("00:00:", Shown("TimeScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("24Hours Mode Active"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel24h"));
		Assert.Equal(1, PlayerPrefs.GetInt("Achiev_6"));
		Assert.Equal(1, PlayerPrefs.GetInt("Achiev_9"));
		Assert.True(long.Parse(PlayerPrefs.GetString("Record24h")) < TimeSpan.FromSeconds(30).Ticks);
	}

	[Fact]
	public void Countdown_ASlowerRunKeepsTheBetterRecordAndThePortalGetsSeconds()
	{
		BoughtWith24h(99, TimeSpan.FromHours(1));
		// This message makes Kongregate active for the test, so the finally block clears the
		// static isKongregate flag to keep it from leaking into other tests.
		Kongregate.Instance.SendMessage("OnKongregateAPILoaded", "7|guest|token");
		try
		{
			World.Tap("Button24h");
			World.Key(KeyCode.D);
			Host.Run(3f);
			string record = PlayerPrefs.GetString("Record24h");
			string sent = World.Log.Single(l => l.StartsWith("ExternalCall kongregate.stats.submit(best_time_24h, "));
			// The stat is taken from between ", " and ")" and must parse as a whole number in this
			// negative band, so it is sent in seconds and not in ticks.
			Assert.InRange(int.Parse(sent.Split(", ")[1].TrimEnd(')')), -3570, -3560);
			Host.Run(20f);
			// The controller already holds its limit in memory, so along with the prefs its
			// private m_dtTimeLimit is set by reflection to give 30 seconds left for a second,
			// slower run.
			Stored24h(99, TimeSpan.FromSeconds(30));
			typeof(Controller24h).GetField("m_dtTimeLimit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.SetValue(Controller24h.Instance, DateTime.Now.AddSeconds(30));
			World.Tap("Button24h");
			World.Key(KeyCode.D);
			Host.Run(3f);
			Assert.Empty(World.Errors);
			Assert.True(World.Get<Camera>("Camera - Ending").enabled);
			// The slower second run leaves the first run's record unchanged.
			Assert.Equal(record, PlayerPrefs.GetString("Record24h"));
		}
		finally { Kongregate.isKongregate = false; }
	}

	[Fact]
	public void Countdown_TimedOutInALevelEndsInTheGameOverStory()
	{
		BoughtWith24h(0, TimeSpan.FromHours(2));
		World.Tap("Button24h");
		Assert.Equal("1 - 1", Shown("Level"));
		// The countdown runs on the system clock: the day is made to run out now.
		typeof(Controller24h).GetField("m_dtTimeLimit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			.SetValue(Controller24h.Instance, DateTime.Now);
		// This gives the controller time to see the expired limit and switch to the game-over
		// view, which clears the active flag.
		Host.Run(3f);
		Assert.Empty(World.Errors);
		Assert.True(World.Get<Camera>("Camera - Game Over").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("24Hours Mode Active"));
	}

	[Fact]
	public void WalkingFarEnoughUnlocksKeepWalkingWithOneNotification()
	{
		// Achiev_10 starts at 998. The D step takes it to 999 with no notice, and the A step
		// reaches the total of 1000 and unlocks it. The later steps leave it at 1000 and show no
		// second notification.
		Play(Config.LEVEL_ID.LEVEL_1_1, "#######\n#@  $.#\n#######\n\nd-d-d\n", () => PlayerPrefs.SetInt("Achiev_10", 998));
		World.Key(KeyCode.D);
		Assert.Equal(0, Notifications());
		World.Key(KeyCode.A);
		Assert.Equal("Achievement unlocked: Keep Walking", Shown("NotificationText"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Achiev_10"));
		// Each 5-second wait lets the shown notification finish before the next step, so a repeat
		// would be counted.
		Host.Run(5f);
		World.Key(KeyCode.D);
		Host.Run(5f);
		Assert.Empty(World.Errors);
		Assert.Equal(1, Notifications());
		Assert.Equal(1000, PlayerPrefs.GetInt("Achiev_10"));
	}

	[Fact]
	public void Achievements_ProgressStopsAtTotalAndAnUnlockIsNotifiedOnce()
	{
		World.Start();
		World.MainMenu();
		World.Tap("GameCenter");
		// TestAchievement takes Achiev_3 straight to its total of 1. A second tap neither raises
		// it nor notifies again.
		World.Tap("TestAchievement");
		Assert.Equal(1, PlayerPrefs.GetInt("Achiev_3"));
		Assert.Equal("Achievement unlocked: Fast but not Furious", Shown("NotificationText"));
		Host.Run(5f);
		World.Tap("TestAchievement");
		Host.Run(5f);
		Assert.Empty(World.Errors);
		Assert.Equal(1, PlayerPrefs.GetInt("Achiev_3"));
		Assert.Equal(1, Notifications());

		// After a scene change an outright unlock reaches the new scene's GameInfoController.
		World.Load(1);
		// The message is sent by name to the dashboard in the newly loaded scene, and it takes
		// Achiev_8 straight to 100.
		Host.LiveObjects().First(g => g.name == "GameCenterDashboard").SendMessage("SetAchievements8");
		Assert.Empty(World.Errors);
		Assert.Equal(100, PlayerPrefs.GetInt("Achiev_8"));
		Assert.Contains("Achievement8", World.Get<GameInfoController>("GameInfoController").Achievements);
	}

	[Fact]
	public void MoonWalker_CountsABoxAndItsGoalOnlyInOneDirection()
	{
		// Box ahead and goal to the left of the square the undo leaves: not in one line.
		Play(Config.LEVEL_ID.LEVEL_1_1, "######\n#   $#\n#  . #\n#    #\n#   @#\n######\n\nw\n", () => { });
		// Play restarts the world with each map, so the two layouts do not affect each other.
		foreach (KeyCode key in new[] { KeyCode.W, KeyCode.W, KeyCode.Z, KeyCode.A }) World.Key(key);
		Assert.Equal(0, PlayerPrefs.GetInt("Achiev_5"));
		// Box and goal in line to the right, with a covered goal straight ahead.
		Play(Config.LEVEL_ID.LEVEL_1_1, "######\n#*   #\n#    #\n# $. #\n# @  #\n######\n\nd\n", () => { });
		foreach (KeyCode key in new[] { KeyCode.A, KeyCode.W, KeyCode.Z, KeyCode.A }) World.Key(key);
		Assert.Empty(World.Errors);
		Assert.Equal(1, PlayerPrefs.GetInt("Achiev_5"));
	}

	[Fact]
	public void QueuedPopupsShowOneAtATimeAndEachButtonDismissesAndAnswers()
	{
		// Buying without a payment queues an Error popup, and the two Escapes queue a Quit
		// confirmation behind it. Only the Error popup shows, without a Yes button, until OK is
		// tapped. No then closes Quit without quitting, and Yes requests the quit.
		World.Start();
		World.MainMenu();
		World.Tap("ShopButton");
		World.Tap("BuyButton");
		World.Key(KeyCode.Escape);
		World.Key(KeyCode.Escape);
		Assert.Equal("Error", Shown("Title"));
		Assert.Null(Shown("PopupYes"));
		World.Tap("PopupOK");
		Assert.Equal("Quit", Shown("Title"));
		World.Tap("PopupNo");
		Assert.Null(Shown("Title"));
		Assert.False(Host.QuitRequested);
		World.Key(KeyCode.Escape);
		World.Tap("PopupYes");
		Assert.Empty(World.Errors);
		Assert.Null(Shown("Title"));
		Assert.True(Host.QuitRequested);

		// A listener that opens a follow-up popup keeps what it subscribes for it.
		bool answered = false;
		Popup.Instance.CreateConfirmationPopup("First", "");
		// The listener subscribes a second handler while it handles the first answer, so the
		// second Yes tap has to reach that newly added handler.
		Popup.Instance.OnButtonYesClick_ConfirmationPopup += () =>
		{
			Popup.Instance.CreateConfirmationPopup("Second", "");
			Popup.Instance.OnButtonYesClick_ConfirmationPopup += () => answered = true;
		};
		Host.Run(0.5f);
		World.Tap("PopupYes");
		World.Tap("PopupYes");
		Assert.True(answered);

		// A popup asked for before the Popup's Start, as by another object's Start, waits its turn.
		Application.LoadLevel(1);
		// A single frame loads the scene, and the popup is requested right after that frame.
		Host.Frame();
		Popup.Instance.CreatePopup("Early", "", "OK");
		Host.Run(0.5f);
		Assert.Equal("Early", Shown("Title"));
	}

	[Fact]
	public void APickedUpRelicIsSavedAnnouncedAndSharedFromTheWinView()
	{
		// The relic picked up in LEVEL_2_1 is saved as "Relic 2" and counts once toward Achiev_1.
		Play(Config.LEVEL_ID.LEVEL_2_1, RelicMap, () => { });
		World.Key(KeyCode.D);
		Assert.Equal("You found a relic!", Shown("NotificationText"));
		Assert.Equal(1, PlayerPrefs.GetInt("Relic 2"));
		Assert.Equal(1, PlayerPrefs.GetInt("Achiev_1"));
		World.Key(KeyCode.D);
		World.Key(KeyCode.D);
		// The 7 seconds let the win view open, and it shows the relic first. PopupLevelCleared1
		// shares what is shown and closes the view.
		Host.Run(7f);
		Assert.Equal("You found a relic!", Shown("Content"));
		Assert.Equal("Relic2Name", Visible<UISprite>("Sprite").spriteName);
		World.Tap("PopupLevelCleared1");
		Assert.Empty(World.Errors);
		Assert.Null(Shown("Content"));
		// The share produces exactly one post, which names the relic and links to it.
		string post = Assert.Single(FacebookService.Posts);
		Assert.Contains("https://example.com/relic2", post);
		Assert.Contains("I found a lost relic: Feathered Staff.", post);
	}

	[Fact]
	public void Relics_AFoundRelicIsShownInTheMenuAndGoneFromItsLevel()
	{
		Play(Config.LEVEL_ID.LEVEL_1_1, RelicMap, () => { });
		World.Key(KeyCode.D);
		World.Tap("Pause");
		World.Tap("GoToMenu");
		World.Key(KeyCode.Escape);
		// Back in the menu, the relic from LEVEL_1_1 is shown as Relic1 and Relic2 is not.
		Assert.NotNull(Scenes.Find("Relic1", 1));
		Assert.Null(Scenes.Find("Relic2", 1));
		Level.Instance.PlayLevel(Config.LEVEL_ID.LEVEL_1_1);
		Host.Run(0.5f);
		Assert.Empty(World.Errors);
		// Replaying the level shows the board without its R, because the relic has already been
		// found.
		Assert.DoesNotContain("R", Scenes.Board());
	}

	[Fact]
	public void WinView_ShowsTheRelicThenEachAchievementAndSharesOnlyTheOneShown()
	{
		// With Achiev_1 at 4 the relic is its fifth, so Treasure Hunter unlocks on the first D.
		// With Achiev_10 at 998 the second D brings Keep Walking to 1000.
		Play(Config.LEVEL_ID.LEVEL_1_1, RelicMap, () => { PlayerPrefs.SetInt("Achiev_10", 998); PlayerPrefs.SetInt("Achiev_1", 4); });
		World.Key(KeyCode.D);
		Assert.Equal("Achievement unlocked: Treasure Hunter", Shown("NotificationText"));
		World.Key(KeyCode.D);
		Assert.Equal(1000, PlayerPrefs.GetInt("Achiev_10"));
		World.Key(KeyCode.D);
		Host.Run(7f);
		Assert.Equal("You found a relic!", Shown("Content"));
		// PopupLevelCleared2 moves on without sharing. The items come in the order relic, then
		// Treasure Hunter, then Keep Walking.
		World.Tap("PopupLevelCleared2");
		Assert.Equal("Treasure Hunter unlocked!", Shown("Content"));
		Assert.Equal("Achievement1", Visible<UISprite>("Sprite").spriteName);
		World.Tap("PopupLevelCleared2");
		Assert.Equal("Keep Walking unlocked!", Shown("Content"));
		Assert.Equal("Achievement10", Visible<UISprite>("Sprite").spriteName);
		World.Tap("PopupLevelCleared1");
		Assert.Empty(World.Errors);
		Assert.Null(Shown("Content"));
		// Only the achievement that was showing when sharing was tapped is posted.
		Assert.Contains("https://example.com/achievements/10 ", Assert.Single(FacebookService.Posts));
	}

	[Fact]
	public void WinView_SharingTheRelicOrAnAchievementGoesOnToTheNext()
	{
		Play(Config.LEVEL_ID.LEVEL_1_1, RelicMap, () => { PlayerPrefs.SetInt("Achiev_10", 998); PlayerPrefs.SetInt("Achiev_1", 4); });
		foreach (KeyCode key in new[] { KeyCode.D, KeyCode.D, KeyCode.D }) World.Key(key);
		Host.Run(7f);
		// Sharing with PopupLevelCleared1 posts and then moves on to the next item. Moving on from
		// the last item closes the view, which leaves two posts.
		World.Tap("PopupLevelCleared1");
		Assert.Equal("Treasure Hunter unlocked!", Shown("Content"));
		World.Tap("PopupLevelCleared1");
		Assert.Equal("Keep Walking unlocked!", Shown("Content"));
		World.Tap("PopupLevelCleared2");
		Assert.Empty(World.Errors);
		Assert.Null(Shown("Content"));
		Assert.Equal(2, FacebookService.Posts.Count);
	}

	// ---- helpers ----

	/// <summary>In the shop: the store marked paid for the product Shop asks for, Buy, OK, back.</summary>
	static void Buy()
	{
		List<string> ids = Config.Instance.Android.ShopItemIDs;
		// Marks paid the first Android shop item ID when one is set and not empty, and ITEM_1
		// otherwise, so Buy succeeds with whatever product the shop asks for.
		Store.MarkPaid(ids != null && ids.Count > 0 && !string.IsNullOrEmpty(ids[0]) ? ids[0] : Config.SHOP_ITEM_ID.ITEM_1.ToString());
		World.Tap("BuyButton");
		World.Tap("PopupOK");
		World.Key(KeyCode.Escape);
	}

	/// <summary>A countdown left running by an earlier session, as Controller24h saves it.</summary>
	static void Stored24h(int level, TimeSpan left)
	{
		PlayerPrefs.SetInt("24Hours Mode Active", 1);
		// The limit is stored as a tick string of the current time plus the time left.
		PlayerPrefs.SetString("24hLimit", (DateTime.Now + left).Ticks.ToString());
		PlayerPrefs.SetInt("CurrentLevel24h", level);
	}

	/// <summary>The main menu of a session with that countdown stored, once the mode is bought.</summary>
	static void BoughtWith24h(int level, TimeSpan left)
	{
		World.Start();
		// The prefs are stored before MainMenu so that the menu picks up the countdown when it
		// starts.
		Stored24h(level, left);
		World.MainMenu();
		World.Tap("ShopButton");
		Buy();
	}

	/// <summary>A level played after the day's rate and more-games prompts were asked, so that a
	/// win (which asks them at random) shows only its own popups.</summary>
	static void Play(Config.LEVEL_ID id, string map, Action stored)
	{
		World.Start(map);
		PlayerPrefs.SetString("LastRateTime", DateTime.Now.Ticks.ToString());
		PlayerPrefs.SetString("LastMoreGamesTime", DateTime.Now.Ticks.ToString());
		// Runs after the prompt times are set and before PlayLevel, so the level reads the seeded
		// prefs.
		stored();
		Level.Instance.PlayLevel(id);
		Host.Run(0.5f);
	}

	/// <summary>The text of the visible label of that name, null when none is shown.</summary>
	static string Shown(string name)
	{
		UILabel label = Visible<UILabel>(name);
		return label == null ? null : label.text;
	}

	static T Visible<T>(string name) where T : UIWidget
	{
		// Several live objects can share a name, such as "Sprite", so this picks the first one
		// that has T and is visible.
		return Host.LiveObjects().Where(g => g.name == name).Select(g => g.GetComponent<T>()).FirstOrDefault(w => w != null && Scenes.Visible(w));
	}

	/// <summary>Notifications shown so far: each slides in with its sound.</summary>
	static int Notifications() { return AudioController.Played.Count(p => p == "Reliquia"); }
}
