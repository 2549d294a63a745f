/*
 * Checks shop purchases and restores, outbound links, analytics events, score reports, Kongregate
 * stats, social shares, rate and more-games prompts, full-game promotions, house ads and banner
 * placement. It uses the same World and Host harness, and it reads results from the log, static
 * post lists, PlayerPrefs and the texts of visible popups. Shown only counts labels that sit two
 * levels under a Popup component, so other labels with the same name are ignored. Menu sets the
 * screen size before the main menu opens, and that size decides the banner layout.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopSocialTests
{
	/// <summary>The menu scene at its main menu, past the title intro, on a screen of that size.</summary>
	static void Menu(int width = 1280, int height = 720)
	{
		World.Start();
		Host.SetScreen(width, height);
		World.MainMenu();
	}

	/// <summary>The text of the popup's label the player sees ("Title" or "Text"), null when none shows.</summary>
	static string Shown(string name)
	{
		// The label must have a parent and a grandparent, and the grandparent must carry Popup.
		GameObject go = Host.LiveObjects().FirstOrDefault(g => g.name == name && g.transform.parent != null && g.transform.parent.parent != null
			&& g.transform.parent.parent.GetComponent<Popup>() != null && Scenes.Visible(g.GetComponent<UILabel>()));
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	static bool Sent(string start) { return World.Log.Any(l => l.StartsWith(start)); }

	[Fact]
	public void APaidPurchaseUnlocksTheItemAndIsSaved()
	{
		Menu();
		// Marking ITEM_1 paid before the tap makes the purchase succeed.
		Store.MarkPaid("ITEM_1");
		World.Tap("ShopButton");
		World.Tap("BuyButton");
		Assert.Equal("Your purchase is complete. Enjoy the full game!", Shown("Text"));
		World.Tap("PopupOK");
		Assert.True(Shop.Instance.ListItems[0].Unlocked);
		Assert.Equal(1, PlayerPrefs.GetInt("ITEM_1"));
		World.Key(KeyCode.Escape);
		// Once the game is bought, the menu shows Play and no longer shows the shop button.
		Assert.NotNull(Scenes.Find("ButtonPlay", 1));
		Assert.Null(Scenes.Find("ShopButton", 1));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void AnUnpaidPurchaseStaysLockedAndSaysSo_ARestoreUnlocksOnlyWhatWasSold()
	{
		Menu();
		World.Tap("ShopButton");
		World.Tap("BuyButton");
		Assert.Equal("Error", Shown("Title"));
		Assert.Equal("The purchase was not completed. You have not been charged.", Shown("Text"));
		World.Tap("PopupOK");
		// A restore with nothing paid shows no popup and unlocks nothing. After MarkPaid, the same
		// restore unlocks the item and saves it.
		World.Tap("RestorePurchaseButton");
		Assert.Null(Shown("Title"));
		Assert.False(Shop.Instance.ListItems[0].Unlocked);
		Assert.Equal(0, PlayerPrefs.GetInt("ITEM_1"));
		Store.MarkPaid("ITEM_1");
		World.Tap("RestorePurchaseButton");
		Assert.True(Shop.Instance.ListItems[0].Unlocked);
		Assert.Equal(1, PlayerPrefs.GetInt("ITEM_1"));
	}

	[Fact]
	public void LinksOpenAndEventsAndScoresReachTheirStandIns()
	{
		Menu();
		// ShopButton is tapped last so that the following Escape leaves the shop.
		foreach (string button in new[] { "URLButton", "AppStore", "GooglePlay", "Twitter", "Facebook", "ShopButton" }) World.Tap(button);
		World.Key(KeyCode.Escape);
		World.Tap("RatingButton");
		World.Tap("PopupYes");
		World.Tap("MoreGamesButton");
		World.Tap("PopupYes");
		World.Tap("GameCenter");
		foreach (string button in new[] { "OpenAchievements", "OpenLeaderboards", "SubmitScores" }) World.Tap(button);
		Assert.Contains("OpenURL https://example.com/studio", World.Log);
		Assert.Contains("OpenURL https://example.com/rate", World.Log);
		Assert.True(Sent("ExternalCall window.open(https://itunes.apple.com/"));
		Assert.True(Sent("ExternalCall window.open(https://play.google.com/"));
		Assert.True(Sent("ExternalCall window.open(https://twitter.com/"));
		Assert.True(Sent("ExternalCall window.open(https://www.facebook.com/"));
		Assert.True(Sent("ExternalCall window.open(http://www.kongregate.com/games/"));
		Assert.Contains("Shop {From=MainMenu}", Flurry.Events);
		Assert.Contains("Social.ShowAchievementsUI", World.Log);
		Assert.Contains("Social.ShowLeaderboardUI", World.Log);
		// SubmitScores must report exactly these values in this order.
		Assert.Equal(new long[] { 564, 894, 651, 523, 657 }, Social.ReportedScores.Select(s => s.Value));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void KongregateSendsTheStoredStatsOnceThePageAnswersAndThenEachRelicAndWin()
	{
		World.Start("######\n#@R$.#\n######\n\nd-d\n");
		// The relic and star count are stored before scene 0 loads, so they are sent once the page
		// answers.
		PlayerPrefs.SetInt("Relic 5", 1);
		PlayerPrefs.SetInt("TotalOfStars", 7);
		World.Load(0);
		Assert.True(Sent("ExternalEval if(typeof(kongregateUnitySupport) != 'undefined'){\tkongregateUnitySupport.initAPI('Kongregate', 'OnKongregateAPILoaded');"));
		try
		{
			// The page's answer makes the game active. The 2.5 seconds let the stored stats be
			// submitted.
			GameObject.Find("Kongregate").SendMessage("OnKongregateAPILoaded", "42|player|token");
			Host.Run(2.5f);
			Assert.Contains("ExternalCall kongregate.stats.submit(relics_found, 1)", World.Log);
			Assert.Contains("ExternalCall kongregate.stats.submit(stars_collected, 7)", World.Log);
			Level.Instance.PlayLevel(Config.LEVEL_ID.LEVEL_1_1);
			Host.Run(0.5f);
			World.Key(KeyCode.D);
			// Picking up the relic in the level sends the new total of 2 right away.
			Assert.Contains("ExternalCall kongregate.stats.submit(relics_found, 2)", World.Log);
			World.Key(KeyCode.D);
			Host.Run(7f);
			Assert.Contains("ExternalCall kongregate.stats.submit(steps, 2)", World.Log);
			// After the win: 2 steps, and the stars go from the stored 7 to 10.
			Assert.Contains("ExternalCall kongregate.stats.submit(stars_collected, 10)", World.Log);
			Assert.Contains("ExternalCall kongregate.stats.submit(steps_temple_1, 2)", World.Log);
			Assert.Empty(World.Errors);
		}
		finally
		{
			// Clears the static flag so other tests run without Kongregate.
			Kongregate.isKongregate = false;
		}
	}

	/// <summary>A level won from the menu scene (the scene that holds Config's links and HouseAds), by a
	/// player who asked not to be asked to rate or see more games (the win picks one at random).</summary>
	static void Win(Config.LEVEL_ID id)
	{
		World.Start();
		PlayerPrefs.SetInt("DontShowRateAgain", 1);
		PlayerPrefs.SetInt("DontShowMoreGamesAgain", 1);
		World.Load(1);
		Level.Instance.PlayLevel(id);
		Host.Run(0.5f);
		World.Key(KeyCode.D);
		Host.Run(7f);
	}

	[Fact]
	public void AShareThroughFacebookOrTwitterOpensTemple2_NoConnectionShowsTheError()
	{
		Win(Config.LEVEL_ID.LEVEL_1_20);
		// On LEVEL_1_20, GoToNextLevel offers Temple 2. Popup3Button1 opens the share choice,
		// where Button1 means Facebook and Button2 means Twitter.
		Action<string> share = network =>
		{
			World.Tap("GoToNextLevel");
			Assert.Equal("Temple 2", Shown("Title"));
			World.Tap("Popup3Button1");
			World.Tap(network == "Facebook" ? "Popup3Button1" : "Popup3Button2");
			Host.Run(0.5f);
		};
		// With no connection, both networks show the error, post nothing and leave Share at 0.
		Host.InternetReachable = false;
		share("Facebook");
		Assert.Equal("No internet connection. Please connect and try again.", Shown("Text"));
		World.Tap("PopupOK");
		share("Twitter");
		Assert.Equal("No internet connection. Please connect and try again.", Shown("Text"));
		World.Tap("PopupOK");
		Assert.Empty(FacebookService.Posts.Concat(TwitterService.Posts));
		Assert.Equal(0, PlayerPrefs.GetInt("Share"));
		Host.InternetReachable = true;
		share("Twitter");
		Assert.Single(TwitterService.Posts);
		Assert.Equal(1, PlayerPrefs.GetInt("Share"));
		// Share is cleared so that the Facebook share runs from the same starting state as the
		// Twitter one.
		PlayerPrefs.SetInt("Share", 0);
		share("Facebook");
		Assert.Equal(string.Join(" | ", Localization.instance.Get("FacebookGameTitle"), "https://example.com/game", Localization.instance.Get("FacebookGameCaption"),
			Localization.instance.Get("FaceBookGameDescription")), FacebookService.Posts.Single());
		Assert.Equal(1, PlayerPrefs.GetInt("Share"));
		Assert.Null(Shown("Title"));
		World.Tap("GoToNextLevel");
		Host.Run(1f);
		// The loaded scene index is the level ID plus 2.
		Assert.Equal((int)Config.LEVEL_ID.LEVEL_2_1 + 2, Application.loadedLevel);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void RateAndMoreGamesPromptsComeAtMostOnceADayAndNeverAfterDontAskAgain()
	{
		World.Start();
		World.Load(1);
		// A level won with chance 1 (rate) or 2 (more games); days ago moves the last prompt back.
		Func<int, int, string> after = (chance, daysAgo) =>
		{
			string key = chance == 1 ? "LastRateTime" : "LastMoreGamesTime";
			if (PlayerPrefs.HasKey(key)) PlayerPrefs.SetString(key, DateTime.Now.AddDays(-daysAgo).Ticks.ToString());
			Level.Instance.CompleteLevel(chance);
			Host.Run(0.5f);
			return Shown("Title");
		};
		Assert.Equal("Rate us", after(1, 0));
		World.Tap("Popup3Button3");
		// Popup3Button3 puts the rate prompt off until the next day. Button1 rates and still asks
		// again a day later. Button2 stops the prompt, even after 30 days.
		Assert.Null(after(1, 0));
		Assert.Equal("Rate us", after(1, 1));
		World.Tap("Popup3Button1");
		Assert.Contains("OpenURL https://example.com/rate", World.Log);
		Assert.Equal("Rate us", after(1, 1));
		World.Tap("Popup3Button2");
		Assert.Null(after(1, 30));

		Assert.Equal("More Games", after(2, 0));
		World.Tap("Popup3Button1");
		Assert.Contains("OpenURL https://example.com/more-games", World.Log);
		// After a more-games visit the prompt stays away at 6 days and returns at 7. Button2 stops
		// it.
		Assert.Null(after(2, 6));
		Assert.Equal("More Games", after(2, 7));
		World.Tap("Popup3Button2");
		Assert.Null(after(2, 30));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void PromotionsComeOnTheConfiguredWinsAndFailures()
	{
		Win(Config.LEVEL_ID.LEVEL_1_1);
		var offered = new System.Collections.Generic.List<bool>();
		for (int win = 1; win <= 5; win++)
		{
			if (win > 1)
			{
				World.Tap("RetryWin");
				World.Key(KeyCode.D);
				Host.Run(7f);
			}
			offered.Add(Shown("Title") == "Full game");
			if (offered.Last()) World.Tap("Popup2Button2");
		}
		// Of five wins in a row, the third and fifth offer the full game. Popup2Button2 declines
		// each offer.
		Assert.Equal(new[] { false, false, true, false, true }, offered);
		offered.Clear();
		World.Tap("RetryWin");
		for (int failure = 1; failure <= 3; failure++)
		{
			World.Tap("Pause");
			World.Tap("RetryLose");
			Host.Run(1f);
			offered.Add(Shown("Title") == "Full game");
			if (offered.Last()) World.Tap("Popup2Button2");
		}
		// Of three retries after losing, only the second offers the full game.
		Assert.Equal(new[] { false, true, false }, offered);
		World.Tap("Pause");
		World.Tap("FailLevel");
		Assert.Equal("Full game", Shown("Title"));
		// Popup2Button1 tries to buy, and with no payment the purchase fails with its message.
		World.Tap("Popup2Button1");
		Assert.Equal("The purchase was not completed. You have not been charged.", Shown("Text"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TheHouseAdLinksFromTheWinViewWhileUnboughtAndFromTheLoseViewOnceBought()
	{
		Win(Config.LEVEL_ID.LEVEL_1_1);
		World.Tap("HouseAdBanner");
		// Exactly one link is opened from the win view while the game is unbought. After the
		// purchase a second one is opened from the lose view.
		Assert.Single(World.Log, "OpenURL https://example.com/more-games");
		Store.MarkPaid("ITEM_1");
		World.Tap("ShopButton");
		World.Tap("PopupOK");
		World.Tap("RetryWin");
		World.Tap("Pause");
		World.Tap("FailLevel");
		World.Tap("HouseAdBanner");
		Assert.Equal(2, World.Log.Count(l => l == "OpenURL https://example.com/more-games"));
		Assert.Empty(World.Errors);
	}

	/// <summary>
	/// Removes the 15-character "Advertisement: " prefix from each banner log line.
	/// </summary>
	static string[] Banners() { return World.Log.Where(l => l.StartsWith("Advertisement: ")).Select(l => l.Substring(15)).ToArray(); }

	[Fact]
	public void TheBannerMovesTheMenuButtonsShowsTheShopButtonsAndGoesInCreditsAndAtTheWin()
	{
		// On a 960×640 screen the banner sits at the bottom left and raises the menu buttons by
		// 60. Credits and the win each remove it, and the next view shows it again.
		Menu(960, 640);
		Assert.Equal(new[] { "banner BOTTOM_LEFT" }, Banners());
		Assert.Equal(new Vector3(0, 60, 0), World.Get<AdTransformElement>("Buttons").transform.localPosition);
		World.Tap("Credits");
		Host.Run(1f);
		World.Key(KeyCode.Escape);
		World.Tap("ButtonPlay");
		Assert.NotNull(Scenes.Find("RightShopButton", 1));
		World.Tap("LevelButton(Clone)");
		World.Key(KeyCode.D);
		Host.Run(7f);
		World.Tap("GoToNextLevel");
		Assert.Equal(new[] { "banner BOTTOM_LEFT", "banner removed", "banner BOTTOM_LEFT", "banner removed", "banner BOTTOM_LEFT" }, Banners());
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void OnABigScreenTheBannerLeavesTheMenuButtonsAndShowsTheTabletShopButton()
	{
		// At the default 1280×720 the buttons stay in place, and the tablet shop button appears in
		// place of RightShopButton.
		Menu();
		Assert.Equal(Vector3.zero, World.Get<AdTransformElement>("Buttons").transform.localPosition);
		World.Tap("ButtonPlay");
		Assert.NotNull(Scenes.Find("LeftiPadButton", 1));
		Assert.Null(Scenes.Find("RightShopButton", 1));
	}
}
