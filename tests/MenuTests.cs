/*
 * Drives the splash scene (0) and the menu scene (1) through taps, keys and timed waits. Each test
 * checks which GameView cameras are on, the visible labels, prefs, audio levels and the scene that
 * is loaded. Navigation is read almost entirely through Views, the names of GameViews whose camera
 * is enabled, compared as exact arrays. Pages and Lit read the paged tables and their page
 * markers. Several tests change a view's count field or a Level flag before opening the view,
 * because the view reads them when it opens.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The splash and menu screens and the rules they rest on, through the
/// example's scenes 0 and 1.</summary>
public class MenuTests
{
	/// <summary>The views whose camera is on, as the start prints them.</summary>
	static string[] Views()
	{
		// Returns the names of all GameViews with an enabled camera. The tests compare the whole
		// array, so any extra enabled view fails them.
		return Object.FindObjectsOfType(typeof(GameView)).Cast<GameView>()
			.Where(v => v.camera != null && v.camera.enabled).Select(v => v.name).ToArray();
	}

	static bool Shows(string view) { return Views().Contains(view); }

	/// <summary>The pages a paged view built, each with its buttons.</summary>
	static Transform[][] Pages(UITable table)
	{
		// Skips inactive pages and inactive buttons, so a short last page counts only the buttons
		// it uses. Each page must have a child named Table, since a null from Find makes Cast
		// throw.
		return table.transform.Cast<Transform>().Where(p => p.gameObject.activeSelf)
			.Select(p => p.Find("Table").Cast<Transform>().Where(b => b.gameObject.activeSelf).ToArray()).ToArray();
	}

	static bool[] Lit(GameObject markers)
	{
		// Gives one entry per page marker, true where that marker's MarkerPage object is active.
		return markers.GetComponent<MarkerPageManager>().MarkerList.Select(m => m.GetComponent<ActivateMarkerPage>().MarkerPage.activeSelf).ToArray();
	}

	static string Get(string key) { return Localization.instance.Get(key); }

	/// <summary>The text of the label of that name that a player can see.</summary>
	static string Seen(string name)
	{
		// Returns null when no label with that name is visible.
		return Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().Where(l => l.name == name && Scenes.Visible(l)).Select(l => l.text).FirstOrDefault();
	}

	[Fact]
	public void FirstLaunchOffersTheLanguageLaterLaunchesGoStraightToTheMenuWithTheTheme()
	{
		// The prefs file is deleted first, so the first start is a first launch. Host.PrefsFile is
		// set again after the second World.Start so that start reads what the first one saved.
		string prefs = Path.Combine(Path.GetTempPath(), "menu-tests-m1.prefs");
		File.Delete(prefs);
		World.Start();
		Host.PrefsFile = prefs;
		World.Load(0);
		// A first launch shows only the language splash; choosing a language loads scene 1 with
		// the Theme music.
		Assert.Equal(new[] { "View Camera Splash Language" }, Views());
		World.Tap("English");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Theme", AudioController.CurrentMusic);
		Assert.Empty(World.Errors);

		World.Start();
		Host.PrefsFile = prefs;
		World.Load(0);
		// A later launch goes straight to scene 1 without offering the language.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Theme", AudioController.CurrentMusic);
		Assert.Empty(World.Errors);
		File.Delete(prefs);
	}

	[Fact]
	public void ChoosingALanguageChangesEveryTextAndTheCheckMark()
	{
		World.Start();
		World.Load(0);
		World.Tap("Portuguese");
		Assert.Equal("Portuguese", Localization.instance.currentLanguage);
		// Switching language changes lookups at once; "Cancel" now gives the Portuguese text.
		Assert.Equal("Cancelar", Get("Cancel"));
		Host.Run(0.5f);
		World.Tap("TouchToStartButton");
		// The long wait lets the title intro that the touch starts run through before the Language
		// button is used.
		Host.Run(33f);
		World.Tap("Language");
		// Only the chosen language's check sprite has alpha above zero.
		Assert.True(World.Get<UISprite>("CheckPortuguese").alpha > 0f);
		Assert.Equal(0f, World.Get<UISprite>("CheckEnglish").alpha);
		World.Tap("English");
		Assert.Equal("Cancel", Get("Cancel"));
		Assert.True(World.Get<UISprite>("CheckEnglish").alpha > 0f);
		Assert.Equal(0f, World.Get<UISprite>("CheckPortuguese").alpha);
		World.Key(KeyCode.Escape);
		World.Tap("ButtonPlay");
		// Back in English, the level select title reads "Temple 1".
		Assert.Equal("Temple 1", Seen("Title"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void OneViewAtATimeBackGoesBackAndTheMainMenuAsksToQuit()
	{
		World.Play(Config.LEVEL_ID.LEVEL_1_1, Scenes.DefaultMap);
		World.Tap("Pause");
		World.Tap("GoToMenu");
		// Going to the menu from a level opens the level select view, and Escape goes back to the
		// main menu.
		Assert.Equal(new[] { "View Camera Select Level" }, Views());
		World.Key(KeyCode.Escape);
		Assert.Equal(new[] { "View Camera Main Menu" }, Views());
		World.Tap("Options");
		Assert.Equal(new[] { "View Camera Options" }, Views());
		World.Key(KeyCode.Escape);
		// The first Escape leaves Options. The second, pressed on the main menu, shows the close
		// prompt without changing the view, and PopupYes asks the host to quit.
		World.Key(KeyCode.Escape);
		Assert.Equal(new[] { "View Camera Main Menu" }, Views());
		Assert.Equal(Get("CloseTheApplication"), Seen("Text"));
		World.Tap("PopupYes");
		Assert.True(Host.QuitRequested);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void EachViewsBackGoesToTheMainMenu()
	{
		World.Start();
		World.MainMenu();
		foreach (string button in new[] { "ButtonPlay", "Options", "Credits", "Achievements", "ShopButton", "Movies", "Language", "GameCenter" })
		{
			World.Tap(button);
			// The button name is the assert message, so a failure names the button whose view did
			// not open.
			Assert.False(Shows("View Camera Main Menu"), button);
			World.Key(KeyCode.Escape);
			Assert.Equal(new[] { "View Camera Main Menu" }, Views());
		}
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TheTitleIntroPlaysItsTextsAndSkipsToTheIntroStory()
	{
		World.Start();
		World.Load(1);
		StartView start = World.Get<StartView>("View Camera Start");
		UICamera.Tap(start.TouchToStartButton);
		// 2.5 seconds after the touch the first text is fading in; by 10.5 seconds the title is
		// on; by 74.5 seconds the story view and its intro camera take over.
		Host.Run(2.5f);
		Assert.Equal(new[] { "View Camera Start" }, Views());
		Assert.True(start.Text1.alpha > 0f);
		Host.Run(8f);
		Assert.True(start.Title.activeSelf);
		Host.Run(64f);
		Assert.Equal(new[] { "View Camera Story", "Camera - Intro" }, Views());

		// Left before its end, the intro no longer changes the view.
		World.MainMenu();
		World.Tap("Options");
		Host.Run(75f);
		Assert.Equal(new[] { "View Camera Options" }, Views());
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void MainMenuDropsTheTitleShowsTheBannerAndHidesTheShopOnceBought()
	{
		World.Start();
		World.MainMenu();
		MainMenuView main = World.Get<MainMenuView>("View Camera Main Menu");
		Assert.NotEqual(Vector3.zero, main.Title.transform.localPosition);
		Host.Run(1f);
		// The title slides in to its resting local position within one second.
		Assert.Equal(Vector3.zero, main.Title.transform.localPosition);
		Assert.Contains("Advertisement: banner BOTTOM_LEFT", World.Log);
		Assert.False(main.TimeFrame.activeSelf);
		// Once the item is paid for and the purchase is confirmed, the main menu no longer has a
		// shop button.
		Store.MarkPaid("ITEM_1");
		World.Tap("ShopButton");
		World.Tap("BuyButton");
		World.Tap("PopupOK");
		World.Key(KeyCode.Escape);
		Assert.Null(Scenes.Find("ShopButton", 1));
		// The 24-hour mode countdown starts just under 24 hours, so half a second later it shows
		// 23:59.
		Controller24h.Instance.Start24hMode();
		Host.Run(0.5f);
		Assert.StartsWith("23:59:", Seen("TimeLeft"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TappingAnAvailableLevelPlaysItALockedOneNothingAndTemplesTwoAndThreeAreGated()
	{
		World.Start();
		// Marking the first levels of temples 2 and 3 available makes their buttons tappable, so
		// the gate messages can appear.
		PlayerPrefs.SetInt("LEVEL_2_1Available", 1);
		PlayerPrefs.SetInt("LEVEL_3_1Available", 1);
		World.MainMenu();
		World.Tap("ButtonPlay");
		Transform[][] pages = Pages(World.Get<SelectLevelView>("View Camera Select Level").PanelTable);
		// pages[0][1] is level 1-2, which is still locked; tapping it does nothing, and scene 1
		// stays loaded.
		UICamera.Tap(pages[0][1].gameObject);
		UICamera.Tap(pages[1][0].gameObject);
		Host.Run(0.5f);
		Assert.Equal(Get("CantPlayTemple2"), Seen("Text"));
		// This button closes the temple-2 message; Popup2Button2 closes the temple-3 one.
		World.Tap("Popup3Button3");
		UICamera.Tap(pages[2][0].gameObject);
		Host.Run(0.5f);
		Assert.Equal(Get("CantPlayTemple3"), Seen("Text"));
		World.Tap("Popup2Button2");
		// Buy twice: each asks the store once.
		for (int i = 0; i < 2; i++)
		{
			UICamera.Tap(pages[2][0].gameObject);
			Host.Run(0.5f);
			World.Tap("Popup2Button1");
			World.Tap("PopupOK");
		}
		// Each buy tap makes exactly one purchase request, and neither of them loads a level.
		Assert.Equal(2, World.Log.Count(l => l.StartsWith("Store: purchase")));
		Assert.Equal(1, Application.loadedLevel);
		// An available level loads scene 2 and becomes Level.Instance.CurrentLevel.
		UICamera.Tap(pages[0][0].gameObject);
		Host.Run(0.5f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(Config.LEVEL_ID.LEVEL_1_1, Level.Instance.CurrentLevel);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LevelSelectPagesEndShortMarkersFollowThePageAndArrowKeysPage()
	{
		World.Start();
		World.MainMenu();
		SelectLevelView select = World.Get<SelectLevelView>("View Camera Select Level");
		// With 30 levels a page the pages hold 30, 30, 30 and 10, 100 levels in all. With 20
		// levels to a temple, LEVEL_3_1 is the 41st level, which is on the second page, so the
		// second marker is lit.
		select.NumberOfLevels = 30;
		Level.Instance.CurrentLevel = Config.LEVEL_ID.LEVEL_3_1;
		World.Tap("ButtonPlay");
		Assert.Equal(new[] { 30, 30, 30, 10 }, Pages(select.PanelTable).Select(p => p.Length));
		Assert.Equal(new[] { false, true, false, false }, Lit(select.MarkerPageList));
		World.Key(KeyCode.Escape);
		World.Tap("ButtonPlay");
		// Opening the view again rebuilds it with the same pages and four markers, not twice as
		// many.
		Assert.Equal(new[] { 30, 30, 30, 10 }, Pages(select.PanelTable).Select(p => p.Length));
		Assert.Equal(4, select.MarkerPageList.GetComponent<MarkerPageManager>().MarkerList.Count);
		Assert.All(Pages(select.PanelTable).SelectMany(p => p), b => Assert.Equal(3, b.GetComponents<UIButtonMessage>().Length));

		// Each arrow key moves one page. Starting on page 2, one right gives x 1920, and two lefts
		// then give x 640, which is 640 times the one-based page number at this screen size.
		World.Key(KeyCode.RightArrow);
		Host.Run(0.1f);
		Assert.Equal(1920f, select.transform.localPosition.x, 1);
		World.Key(KeyCode.LeftArrow);
		World.Key(KeyCode.LeftArrow);
		Host.Run(0.1f);
		Assert.Equal(640f, select.transform.localPosition.x, 1);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LevelButtonsShowLockedAvailableStarsAndTheNoUndoMark()
	{
		World.Start();
		// Three stars with zero undos shows the no-undo mark at scale 150. Level 1-2 has undos, so
		// its mark is scaled to zero. Level 1-3 was never made available, so it is locked, with no
		// number and its Unavaliable overlay on.
		PlayerPrefs.SetInt("LEVEL_1_1_Stars", 3);
		PlayerPrefs.SetInt("LEVEL_1_1_Undos", 0);
		PlayerPrefs.SetInt("LEVEL_1_2Available", 1);
		PlayerPrefs.SetInt("LEVEL_1_2_Stars", 1);
		PlayerPrefs.SetInt("LEVEL_1_2_Undos", 2);
		World.MainMenu();
		World.Tap("ButtonPlay");
		LevelButtonInfo[] buttons = Pages(World.Get<SelectLevelView>("View Camera Select Level").PanelTable)[0]
			.Select(b => b.GetComponent<LevelButtonInfo>()).ToArray();
		System.Func<LevelButtonInfo, int> stars = b => new[] { b.Star1LevelSelect, b.Star2LevelSelect, b.Star3LevelSelect }.Count(s => s.GetComponent<UISprite>().enabled);
		Assert.Equal(new[] { 3, 1, 0 }, buttons.Take(3).Select(stars));
		Assert.Equal(new[] { "1", "2", "" }, buttons.Take(3).Select(b => b.LevelNumber.text));
		Assert.Equal(new[] { false, false, true }, buttons.Take(3).Select(b => b.Unavaliable.activeSelf));
		Assert.Equal(new Vector3(150, 150, 1), buttons[0].MarkOne.transform.localScale);
		Assert.Equal(Vector3.zero, buttons[1].MarkOne.transform.localScale);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TappingAnAchievementShowsItsNameDescriptionAndProgress()
	{
		World.Start();
		// A progress of 2 shows as "40%" and "2/5", which makes 5 the first achievement's target.
		// A progress of 100 makes the second achievement unlocked, with the "Completed" footer.
		PlayerPrefs.SetInt("Achiev_1", 2);
		PlayerPrefs.SetInt("Achiev_2", 100);
		World.MainMenu();
		World.Tap("Achievements");
		Transform[] buttons = Pages(World.Get<AchievementView>("View Camera Achievements").PanelTable).SelectMany(p => p).ToArray();
		Assert.Equal("40%", buttons[0].Find("Label").GetComponent<UILabel>().text);
		Assert.True(buttons[0].Find("Locked").gameObject.activeSelf);
		Assert.False(buttons[1].Find("Locked").gameObject.activeSelf);
		Assert.True(buttons[1].Find("Unlocked").GetComponent<UISprite>().enabled);
		UICamera.Tap(buttons[0].gameObject);
		Assert.Equal(new[] { Get("Achiev1Name"), Get("Achiev1Description"), "2/5" }, new[] { InfoBox.Instance.Title, InfoBox.Instance.Contents, InfoBox.Instance.Footer }.Select(l => l.text));
		UICamera.Tap(buttons[1].gameObject);
		Assert.Equal(Get("Completed"), InfoBox.Instance.Footer.text);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void AchievementPagesEndShortAndAreBuiltOncePerVisit()
	{
		World.Start();
		World.MainMenu();
		AchievementView view = World.Get<AchievementView>("View Camera Achievements");
		// With 3 achievements a page the pages hold 3, 3, 3 and 1, so there are 10 achievements.
		// Opening the view again rebuilds it the same way and lights only the first page's marker.
		view.NumberOfAchievements = 3;
		World.Tap("Achievements");
		Assert.Equal(new[] { 3, 3, 3, 1 }, Pages(view.PanelTable).Select(p => p.Length));
		World.Key(KeyCode.Escape);
		World.Tap("Achievements");
		Assert.Equal(new[] { 3, 3, 3, 1 }, Pages(view.PanelTable).Select(p => p.Length));
		Assert.Equal(new[] { true, false, false, false }, Lit(view.MarkerPageList));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void CreditsListRolesAndNamesFadeInTheLogoAndScrollUntilPressed()
	{
		World.Start();
		World.MainMenu();
		World.Tap("Credits");
		CreditsView credits = World.Get<CreditsView>("View Camera Credits");
		System.Func<string[]> shown = () => Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().Where(Scenes.Visible).Select(l => l.text).ToArray();
		Assert.Contains(Get("CreditsDesign"), shown());
		Assert.Contains("C. Programmer", shown());
		// Just after opening, the logo is partway through its fade-in.
		Assert.InRange(credits.GameLogo.alpha, 0.01f, 0.99f);
		float y = credits.Contents.transform.position.y;
		// The credits stay still for about two seconds and then start to scroll up.
		Host.Run(2f);
		Assert.Equal(y, credits.Contents.transform.position.y);
		Host.Run(1f);
		Assert.True(credits.Contents.transform.position.y > y);
		GameObject area = Scenes.Find("ScrollArea", 1);
		// Pressing the scroll area holds the scroll, and releasing it lets the scroll go on.
		area.SendMessage("OnPress", true);
		y = credits.Contents.transform.position.y;
		Host.Run(1f);
		Assert.Equal(y, credits.Contents.transform.position.y);
		area.SendMessage("OnPress", false);
		Host.Run(1f);
		Assert.True(credits.Contents.transform.position.y > y);
		Assert.True(credits.GameLogo.alpha > 0.99f);

		World.Key(KeyCode.Escape);
		World.Tap("Credits");
		// Opening the credits again does not list the names twice.
		Assert.Equal(1, shown().Count(t => t == "C. Programmer"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void OptionsSaveTheControlsAndVolumesAndTheLevelUsesThem()
	{
		World.Start();
		World.MainMenu();
		World.Tap("Options");
		World.Tap("Controls");
		World.Tap("Swipe");
		// The chosen scheme is saved at once and shown after the Controls caption.
		Assert.Equal("Swipe", PlayerPrefs.GetString("Controls"));
		Assert.Equal(Get("Controls") + " Swipe", Seen("Controls"));
		Host.Run(1f);
		// The slider value reaches the pref and the label within 0.1 seconds; the label shows it
		// as a whole-number percentage.
		World.Get<UISlider>("MusicSlider").sliderValue = 0.5f;
		Host.Run(0.1f);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal("50", Seen("MusicVolume"));
		World.Tap("MuteSFX");
		Assert.Equal(0f, AudioController.GetCategoryVolume("SFX"));
		Assert.True(World.Get<MuteCathegory>("MuteSFX").MutedIcon.enabled);
		World.Tap("MuteAll");
		Assert.Equal(new[] { 0f, 0f }, new[] { "Music", "SFX" }.Select(AudioController.GetCategoryVolume));
		Assert.True(World.Get<MuteAll>("MuteAll").MutedIcon.enabled);
		// Muting all sets both categories to 0. Unmuting all brings back 0.5 and 0.8 and also
		// clears the earlier SFX-only mute.
		World.Tap("MuteAll");
		Assert.Equal(new[] { 0.5f, 0.8f }, new[] { "Music", "SFX" }.Select(AudioController.GetCategoryVolume));

		World.Key(KeyCode.Escape);
		World.Tap("ButtonPlay");
		// The saved Swipe scheme decides which input component is enabled on the player.
		World.Tap("LevelButton(Clone)");
		Assert.True(World.Get<InputSwipe>("Player").enabled);
		Assert.False(World.Get<InputDpad>("Player").enabled);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void SavedControlsAndVolumesComeBackAndAMuteWinsOverItsVolume()
	{
		World.Start();
		PlayerPrefs.SetString("Controls", "D-Pad Left");
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		// A saved mute wins over the saved volume: the music label reads 0 while the pref still
		// holds 0.5, and unmuting shows 50.
		PlayerPrefs.SetInt("MusicMute", 1);
		PlayerPrefs.SetFloat("SFXVolume", 0.3f);
		World.MainMenu();
		World.Tap("Options");
		Assert.Equal(Get("Controls") + " D-Pad Left", Seen("Controls"));
		Assert.Equal(new[] { "0", "30" }, new[] { "MusicVolume", "SFXVolume" }.Select(Seen));
		Assert.Equal(1, PlayerPrefs.GetInt("MusicMute"));
		Assert.True(World.Get<MuteCathegory>("MuteMusic").MutedIcon.enabled);
		World.Tap("MuteMusic");
		Assert.Equal("50", Seen("MusicVolume"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void ResetAndYesLocksTheLevelsAgainAndClearsTheScores()
	{
		World.Start();
		// Progress in prefs before the reset; the level buttons show it until Reset is confirmed.
		PlayerPrefs.SetInt("LEVEL_1_1Completed", 1);
		PlayerPrefs.SetInt("LEVEL_1_2Available", 1);
		PlayerPrefs.SetInt("LEVEL_1_1_Stars", 3);
		PlayerPrefs.SetInt("LEVEL_1_1_Steps", 12);
		PlayerPrefs.SetInt("TotalOfStars", 3);
		World.MainMenu();
		World.Tap("ButtonPlay");
		LevelButtonInfo first = Pages(World.Get<SelectLevelView>("View Camera Select Level").PanelTable)[0][0].GetComponent<LevelButtonInfo>();
		Assert.True(first.Star1LevelSelect.GetComponent<UISprite>().enabled);
		World.Key(KeyCode.Escape);
		World.Tap("Options");
		World.Tap("Reset");
		World.Tap("PopupYes");
		Assert.Equal(Get("DataCleared"), Seen("Text"));
		World.Tap("PopupOK");
		// After the reset each key reads 0, so the buttons show no stars and level 1-2 is locked
		// again.
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { "LEVEL_1_1Completed", "LEVEL_1_2Available", "LEVEL_1_1_Stars", "LEVEL_1_1_Steps", "TotalOfStars" }.Select(k => PlayerPrefs.GetInt(k)));
		World.Key(KeyCode.Escape);
		World.Tap("ButtonPlay");
		LevelButtonInfo[] buttons = Pages(World.Get<SelectLevelView>("View Camera Select Level").PanelTable)[0].Select(b => b.GetComponent<LevelButtonInfo>()).ToArray();
		Assert.DoesNotContain(buttons, b => b.Star1LevelSelect.GetComponent<UISprite>().enabled);
		Assert.True(buttons[1].Unavaliable.activeSelf);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void ResetAndNoKeepsProgressDeleteAllWipesAndUnlockAllOpens()
	{
		World.Start();
		PlayerPrefs.SetInt("LEVEL_1_2Available", 1);
		World.MainMenu();
		World.Tap("Options");
		World.Tap("Reset");
		// Answering No keeps progress.
		World.Tap("PopupNo");
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_1_2Available"));
		// UnlockAll makes even LEVEL_5_9 available. DeleteAll then removes the keys entirely,
		// LaunchCount included, and sets the last available level back to LEVEL_1_1.
		World.Tap("UnlockAll");
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_5_9Available"));
		World.Tap("DeleteAll");
		Assert.False(PlayerPrefs.HasKey("LEVEL_5_9Available"));
		Assert.False(PlayerPrefs.HasKey("LaunchCount"));
		Assert.Equal(Config.LEVEL_ID.LEVEL_1_1, Level.Instance.LastLavelAvaliable);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TheEndingPlaysToItsEndThenTheMainMenuAndItsMovieOpens()
	{
		World.Start();
		// Setting the flag before loading scene 1 makes the menu open on the ending story.
		Level.Instance.Ending = true;
		World.Load(1);
		Assert.Equal(new[] { "View Camera Story", "Camera - Ending" }, Views());
		Host.Run(20f);
		Assert.Equal(new[] { "View Camera Main Menu" }, Views());
		World.Tap("Movies");
		// Only the ending movie is enabled in Movies; the game-over movie stays disabled.
		Assert.True(World.Get<BoxCollider>("EndingMovie").enabled);
		Assert.False(World.Get<BoxCollider>("GameOverMovie").enabled);
		// Watched from Movies, the ending goes back to the Movies view when it finishes, not to
		// the main menu.
		World.Tap("EndingMovie");
		Assert.True(World.Get<EndingStoryController>("Camera - Ending").Meteor.activeSelf);
		Host.Run(20f);
		Assert.Equal(new[] { "View Camera Movies" }, Views());
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void EachStoryChainReachesItsEndAndReturnsToWhereItWasWatchedFrom()
	{
		World.Start();
		World.Load(1);
		Host.Run(0.5f);
		World.Tap("TouchToStartButton");
		Assert.Equal(new[] { "View Camera Story", "Camera - Intro" }, Views());
		// The intro chain moves on to the shaman after 12 seconds, to the meteor after a further
		// 14, and to the main menu after a further 12, 38 seconds in all. Replayed from Movies, it
		// takes the same 38 seconds and returns to Movies.
		Host.Run(12f);
		Assert.Contains("Camera - Intro Shaman", Views());
		Host.Run(14f);
		Assert.Contains("Camera - Intro Meteor", Views());
		Host.Run(12f);
		Assert.Equal(new[] { "View Camera Main Menu" }, Views());
		World.Tap("Movies");
		World.Tap("IntroMovie");
		Assert.Contains("Camera - Intro", Views());
		Host.Run(38f);
		Assert.Equal(new[] { "View Camera Movies" }, Views());

		// The game-over story runs for 16 seconds and then goes to the main menu, or back to
		// Movies when it was started from there.
		Level.Instance.GameOver = true;
		World.Load(1);
		Assert.Equal(new[] { "View Camera Story", "Camera - Game Over" }, Views());
		Host.Run(16f);
		Assert.Equal(new[] { "View Camera Main Menu" }, Views());
		World.Tap("Movies");
		World.Tap("GameOverMovie");
		Host.Run(16f);
		Assert.Equal(new[] { "View Camera Movies" }, Views());
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LayoutFollowsTheScreenAndButtonsTakeColorConfigsColours()
	{
		World.Start();
		// The screen size is set before the menu loads, so every layout value below is computed
		// for 1024 by 768.
		Host.SetScreen(1024, 768);
		World.MainMenu();
		ColorConfig colors = ColorConfig.Instance;
		UIButtonColor play = World.Get<UIButtonColor>("ButtonPlay");
		// Buttons take their hover, pressed and background colours and their pressed scale from
		// ColorConfig.
		Assert.Equal(new[] { colors.ButtonEnabledColor, colors.ButtonPressedColor }, new[] { play.hover, play.pressed });
		Assert.Equal(colors.ButtonPressedScale, World.Get<UIButtonScale>("ButtonPlay").pressed);
		Assert.Equal(colors.ButtonEnabledColor, play.transform.Find("Background").GetComponent<UISprite>().color);
		Assert.Equal(colors.DarkTextColor, World.Get<UIPopupList>("Controls").textColor);
		Vector3 ad = World.Get<UISprite>("AdSpace").transform.localScale;
		Assert.Equal(new[] { 1365.33f, 213.33f }, new[] { ad.x, ad.y }.Select(v => (float)System.Math.Round(v, 2)));
		World.Tap("ButtonPlay");
		// At this size the level select view sits at x 480 and its level camera fills the full
		// width between viewport y 0.083 and 0.916.
		Assert.Equal(480f, World.Get<SelectLevelView>("View Camera Select Level").transform.localPosition.x, 3);
		Camera pages = World.Get<Camera>("Level Camera");
		Assert.Equal(new[] { 0f, 0.083f, 1f, 0.833f, 0.833f }, new[] { pages.rect.x, pages.rect.y, pages.rect.width, pages.rect.height, pages.orthographicSize }.Select(v => (float)System.Math.Round(v, 3) + 0f));
		World.Key(KeyCode.Escape);
		World.Tap("ShopButton");
		Assert.Equal(960f, World.Get<ResizeViewPortShop>("Background").transform.localScale.x, 3);
		World.Key(KeyCode.Escape);
		World.Tap("Achievements");
		// The achievements view has no GameCenterButton here.
		Assert.Null(Scenes.Find("GameCenterButton", 1));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void ACameraGlidesToItsMarkAndLoadsTheMenuAndTheSplashHelpersLogAndTint()
	{
		World.Start();
		World.Load(0);
		// Loading the splash logs the current language.
		Assert.Contains("English", World.Log);
		GameObject logo = Scenes.Find("StudioLogo", 1);
		// The volume arrives as a string and is parsed to 0.5; ChangeToYellow tints the logo and
		// logs its callback.
		logo.SendMessage("PlaySound", "0.5");
		logo.SendMessage("ChangeToYellow");
		Assert.Contains("called back", World.Log);
		Assert.True(logo.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0.5f, logo.GetComponent<AudioSource>().volume);
		Assert.Equal(Color.yellow, logo.renderer.material.color);
		// A scene's camera that glides to its mark, then loads the menu as after a game.
		Host.Build(() =>
		{
			MovementCameraView glide = Scenes.Obj("Scene Camera").AddComponent<MovementCameraView>();
			glide.MoveToObject = Scenes.Obj("CameraMark", null, new Vector3(0, 0, 30));
			glide.MovementTime = 0.5f;
		});
		// After 5 seconds the glide has not loaded anything. By 45 seconds scene 1 is loaded and
		// opens on level select, as after leaving a level.
		Host.Run(5f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(40f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { "View Camera Select Level" }, Views());
		Assert.Empty(World.Errors);
	}
}
