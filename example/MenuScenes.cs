// The splash (scene 0) and the menu (scene 1, "MainMenu Landscape") as the engine would load them:
// the objects the menu scripts look up by name, tag or field, with the scene's own data (Config's
// credits and links, Achievement's items). MakePopup, MakeNotification and MakeAchievement are
// shared with the level scene.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static void Splash()
	{
		ConfigData();
		Host.Build(SplashObjects);
	}

	static void SplashObjects()
	{
		Obj("Statistics").AddComponent<Statistics>();
		Obj("Kongregate").AddComponent<Kongregate>();
		Obj("AudioSettings").AddComponent<LoadAudioSettings>().AudioCathegories.AddRange(new[] { "Music", "SFX" });
		SplashLanguageView language = View<SplashLanguageView>("View Camera Splash Language");
		SplashLoadView load = View<SplashLoadView>("View Camera Splash Load");
		language.LoadingView = load;
		load.MenuScene = "MainMenu Landscape";
		Label("ChooseLanguage", language.gameObject, "Choose your language");
		// A language button sets the language, then its ChangePanel opens the load view.
		foreach (string name in new[] { "English", "Portuguese" })
		{
			SelectLanguageButton button = Button<SelectLanguageButton>(name, language.gameObject, name == "English" ? "English" : "Português");
			button.Language = name;
			Caption(button);
			button.gameObject.AddComponent<ChangePanel>().NextView = load;
		}
		Label("Loading", load.gameObject, "Loading...");
		// The studio logo answers its sound and tint callbacks; FindComponent logs the colliders.
		GameObject logo = Obj("StudioLogo");
		logo.AddComponent<AudioSource>();
		logo.AddComponent<MeshRenderer>();
		logo.AddComponent<CallbackExample>();
		Obj("FindComponent").AddComponent<FindComponent>();
		Obj("NavigationController").AddComponent<NavigationController>().ViewList.AddRange(new GameView[] { language, load });
	}

	static void Menu()
	{
		ConfigData();
		MakeAchievement();
		MakePromotions();
		Host.Build(MenuObjects);
	}

	static void MenuObjects()
	{
		Obj("ColorConfig").AddComponent<ColorConfig>();
		Obj("AudioSettings").AddComponent<LoadAudioSettings>().AudioCathegories.AddRange(new[] { "Music", "SFX" });
		Obj("Advertisement").AddComponent<Advertisement>();
		Obj("HouseAds").AddComponent<HouseAds>();

		// The views, in NavigationController order. The level select sits under a UI root scaled as
		// NGUI's (1/360) at x 30, where SelectLevelView's paging expects its camera.
		GameObject levelRoot = Obj("UI Root Select Level");
		StartView start = View<StartView>("View Camera Start");
		MainMenuView main = View<MainMenuView>("View Camera Main Menu");
		SelectLevelView select = View<SelectLevelView>("View Camera Select Level", levelRoot);
		OptionsView options = View<OptionsView>("View Camera Options");
		CreditsView credits = View<CreditsView>("View Camera Credits");
		AchievementView achievements = View<AchievementView>("View Camera Achievements");
		ShopView shop = View<ShopView>("View Camera Shop");
		StoryView story = View<StoryView>("View Camera Story");
		MoviesView movies = View<MoviesView>("View Camera Movies");
		SelectLanguageView language = View<SelectLanguageView>("View Camera Language");
		GameCenterView gameCenter = View<GameCenterView>("View Camera Game Center");
		LoadingView loading = View<LoadingView>("View Camera Loading");
		select.PreviousView = options.PreviousView = credits.PreviousView = achievements.PreviousView = shop.PreviousView = main;
		movies.PreviousView = language.PreviousView = gameCenter.PreviousView = main;

		// Title intro: texts fade in from clear; touch to start is tappable once EnableInput runs.
		start.TouchToStartButton = Go("TouchToStartButton", start.gameObject, "Touch to start", story).gameObject;
		start.TouchToStartButton.collider.enabled = false;
		start.touch = start.TouchToStartButton.GetComponentInChildren<UILabel>();
		start.SelectLevel = select;
		start.Text1 = Label("Text1", start.gameObject, "Long ago, the shamans sealed their temples with stone.");
		start.Text2 = Label("Text2", start.gameObject, "Now a meteor falls towards the Earth, and only the temples' power can stop it.");
		start.Text3 = Label("Text3", start.gameObject, "Push the stones, open the temples, save the world.");
		// Text2 starts opaque: ShowText2 only scrolls it, and ShowText3 fades it from opaque black.
		foreach (UILabel text in new[] { start.Text1, start.Text3 }) text.alpha = 0f;
		start.Logo = Sprite("Logo", start.gameObject).gameObject;
		start.TitleCamada2 = Spin("TitleCamada2", start.gameObject);
		start.Fade = Sprite("Fade", start.gameObject);
		start.Fade.alpha = 0f;
		Wire(start);

		// Main menu.
		main.LoadingView = loading;
		main.RedColor = Color.red;
		main.Camada2 = Spin("Camada2", main.gameObject);
		GameObject buttons = Obj("Buttons", main.gameObject);
		buttons.AddComponent<AdTransformElement>().PositionWithAd = new Vector3(0, 60, 0);
		ButtonPlay play = MenuButton<ButtonPlay>("ButtonPlay", buttons, "Play");
		play.SelectLevel = select;
		play.Story = story;
		play.gameObject.AddComponent<LogFlurryEvent>().EventName = "Play";
		main.ButtonPlay = play.gameObject;
		Button24h hours = MenuButton<Button24h>("Button24h", buttons, "24 hours");
		hours.Loading = loading;
		hours.ShopView = shop;
		Go("Options", buttons, "Options", options);
		Go("Credits", buttons, "Credits", credits);
		Go("Achievements", buttons, "Achievements", achievements);
		Go("Movies", buttons, "Movies", movies);
		Go("Language", buttons, "Language", language);
		// Game Center is reached from the menu: the achievements view hides its own button.
		Go("GameCenter", buttons, "Game Center", gameCenter);
		main.ShopButton = Go("ShopButton", buttons, "Shop", shop).gameObject;
		LogFlurryEvent shopEvent = main.ShopButton.AddComponent<LogFlurryEvent>();
		shopEvent.EventName = "Shop";
		shopEvent.HaveParameter = true;
		shopEvent.Parameter = "From";
		shopEvent.ParameterValue = "MainMenu";
		MenuButton<MoreGamesButton>("MoreGamesButton", buttons, "More games");
		MenuButton<RatingButton>("RatingButton", buttons, "Rate us");
		MenuButton<URLButton>("URLButton", buttons, "Our website").URL = "https://example.com/studio";
		Send("AppStore", buttons, main.gameObject, "OpenAppStore", "App Store");
		Send("GooglePlay", buttons, main.gameObject, "OpenGooglePlayStore", "Google Play");
		GameObject social = Obj("Social", main.gameObject);
		social.AddComponent<PostOnSocialNetwork>();
		Send("Twitter", social, social, "PostOnTwitter", "Twitter");
		Send("Facebook", social, social, "PostOnFacebook", "Facebook");
		Sprite("AdSpace", main.gameObject).gameObject.AddComponent<ResizeAdPortrait>();
		main.TimeFrame = Obj("Time Frame", main.gameObject);
		main.Frame = Sprite("Frame", main.TimeFrame).gameObject;
		main.TimeLeft = Label("TimeLeft", main.TimeFrame);
		MenuRelics relics = Obj("Relics", main.gameObject).AddComponent<MenuRelics>();
		for (int i = 1; i <= 5; i++) relics.Relics.Add(Sprite("Relic" + i, relics.gameObject).gameObject);
		Label("Version", main.gameObject, "1.0").gameObject.AddComponent<Version>();
		Wire(main);

		// Level select: pages of level buttons from prefabs, the dragged camera and page markers.
		select.NumberOfLevels = 20;
		select.LoadCamera = loading;
		select.transform.localPosition = new Vector3(640, 1241, 0);
		select.gameObject.AddComponent<RepositionViewPortCamera>();
		select.camera.orthographic = true;
		select.camera.orthographicSize = 1f;
		select.LevelCamera = DragCamera("Level Camera", levelRoot, AutoCamera.MARKERMANAGER_ID.MarkerPageManagerLevel);
		// The dragged camera draws the pages in the view camera's screen between two marks.
		UIViewport viewport = select.LevelCamera.AddComponent<UIViewport>();
		viewport.sourceCamera = select.camera;
		viewport.topLeft = Obj("ViewportTopLeft", select.gameObject).transform;
		viewport.topLeft.localPosition = new Vector3(-480, 300, 0);
		viewport.bottomRight = Obj("ViewportBottomRight", select.gameObject).transform;
		viewport.bottomRight.localPosition = new Vector3(480, -300, 0);
		select.PanelTable = Obj("Panel Table", levelRoot).AddComponent<UITable>();
		select.PanelTable.transform.localPosition = new Vector3(0, 1601, 0);
		select.MarkerPageList = Markers("MarkerPageManagerLevel", select.gameObject);
		select.LevelPanel = PanelPrefab("LevelPanel", select.LevelCamera, 5);
		select.LevelButton = LevelButtonPrefab(select.LevelCamera);
		foreach (string name in new[] { "RightShopButton", "LeftShopButton", "RightiPadButton", "LeftiPadButton" })
			Go(name, select.gameObject, "Shop", shop);
		levelRoot.transform.position = new Vector3(30, 0, 0);
		levelRoot.transform.localScale = Vector3.one / 360f;

		// Options.
		UIPopupList controls = MenuButton<UIPopupList>("Controls", options.gameObject, "Controls");
		controls.items.AddRange(new[] { "D-Pad Right", "D-Pad Left", "Swipe", "Click" });
		controls.gameObject.AddComponent<ControlOptions>().ControlLabel = controls.GetComponentInChildren<UILabel>();
		Obj("Controls Popup Menu", controls.gameObject);
		foreach (string category in new[] { "Music", "SFX" })
		{
			VolumeSlider slider = Obj(category + "Slider", options.gameObject).AddComponent<UISlider>().gameObject.AddComponent<VolumeSlider>();
			slider.Cathegory = category;
			slider.Thumb = Sprite("Thumb", slider.gameObject);
			slider.NormalColor = ColorConfig.COLOR.BUTTON_ENABLED;
			slider.MutedColor = ColorConfig.COLOR.BUTTON_DISABLED;
			Label(category + "Volume", options.gameObject).gameObject.AddComponent<VolumeLabel>().Cathegory = category;
			MuteCathegory mute = MenuButton<MuteCathegory>("Mute" + category, options.gameObject, "Mute " + category);
			mute.Cathegory = category;
			mute.MutedIcon = Sprite("MutedIcon", mute.gameObject);
		}
		MuteAll muteAll = MenuButton<MuteAll>("MuteAll", options.gameObject, "Mute all");
		muteAll.MutedIcon = Sprite("MutedIcon", muteAll.gameObject);
		MenuButton<Reset>("Reset", options.gameObject, "Reset progress");
		MenuButton<DeleteAll>("DeleteAll", options.gameObject, "Delete all data");
		MenuButton<UnlockAll>("UnlockAll", options.gameObject, "Unlock all levels");

		// Credits: rows from Config.Credits in a panel scaled as NGUI's root; the copyright's
		// collider meets the reset trigger above the top when the contents have scrolled by.
		credits.WaitTime = 3f;
		credits.Speed = 1f;
		credits.TitleCamada2 = Spin("TitleCamada2", credits.gameObject);
		credits.Panel = Obj("Panel", credits.gameObject).AddComponent<UIPanel>();
		credits.Panel.clipRange = new Vector4(0, 0, 1280, 720);
		credits.Contents = Obj("Contents", credits.Panel.gameObject);
		credits.GameLogo = Sprite("GameLogo", credits.Contents, 400, 200);
		credits.GameLogo.transform.localPosition = new Vector3(0, 250, 0);
		credits.Names = Obj("Names", credits.Contents).AddComponent<UITable>();
		credits.Names.columns = 1;
		credits.Names.padding = new Vector2(0, 10);
		credits.Names.transform.localPosition = new Vector3(0, 100, 0);
		credits.BratevexLogo = Sprite("StudioLogo", credits.Contents, 300, 150).transform;
		credits.Copyright = Label("Copyright", credits.Contents);
		credits.Copyright.transform.localScale = new Vector3(24, 24, 1);
		credits.Copyright.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 1, 100);
		UITable subgroup = Obj("Subgroup").AddComponent<UITable>();
		subgroup.columns = 1;
		Label("Role", subgroup.gameObject).transform.localScale = new Vector3(40, 40, 1);
		credits.SubgroupPrefab = Host.Prefab(subgroup.gameObject);
		credits.NamePrefab = Host.Prefab(Label("Name", null).gameObject);
		credits.NamePrefab.transform.localScale = new Vector3(32, 32, 1);
		ResetCreditsPosition reset = Obj("CreditsEnd", credits.Panel.gameObject).AddComponent<ResetCreditsPosition>();
		reset.transform.localPosition = new Vector3(0, 600, 0);
		reset.transform.localScale = new Vector3(2000, 40, 1);
		BoxCollider end = reset.gameObject.AddComponent<BoxCollider>();
		end.size = new Vector3(1, 1, 100);
		end.isTrigger = true;
		reset.Trigger = credits.Copyright.gameObject;
		reset.Contents = credits.Contents.transform;
		reset.Position = Obj("CreditsStart", credits.Panel.gameObject).transform;
		credits.Panel.transform.localScale = Vector3.one / 360f;
		Obj("ScrollArea", credits.gameObject).AddComponent<BoxCollider>().gameObject.AddComponent<ScrollControl>().CreditsView = credits;
		Wire(credits);

		// Achievements: pages of two (one per temple page, as AutoCamera picks the page from the
		// level played), the info box, and the Game Center button that hides on Android.
		achievements.NumberOfAchievements = 2;
		achievements.AchievementCamera = DragCamera("Achievement Camera", achievements.gameObject, AutoCamera.MARKERMANAGER_ID.MarkerPageManagerAchievement);
		achievements.PanelTable = Obj("Panel Table", achievements.gameObject).AddComponent<UITable>();
		achievements.MarkerPageList = Markers("MarkerPageManagerAchievement", achievements.gameObject);
		achievements.AchievementPanel = PanelPrefab("Achievement Panel", achievements.AchievementCamera, 2);
		achievements.AchievementButton = AchievementButtonPrefab(achievements.AchievementCamera);
		Wire(Obj("InfoBox", achievements.gameObject).AddComponent<InfoBox>());
		Go("GameCenterButton", achievements.gameObject, "Game Center", gameCenter).gameObject.AddComponent<ShowOrHideObjs>().HideOnAndroid = true;

		// Shop.
		Sprite("Background", shop.gameObject, 1280, 720).gameObject.AddComponent<ResizeViewPortShop>();
		Label("ShopItem", shop.gameObject, "Full game: every temple and the 24-hour mode");
		MenuButton<BuyButton>("BuyButton", shop.gameObject, "Buy").ProductID = Config.SHOP_ITEM_ID.ITEM_1;
		MenuButton<RestorePurchaseButton>("RestorePurchaseButton", shop.gameObject, "Restore purchases");

		// Stories: the intro runs on three cameras in turn, the ending and game over on one each.
		story.MainMenu = main;
		story.SelectLevel = select;
		story.Movies = movies;
		IntroStoryController intro = StoryCamera<IntroStoryController>("Camera - Intro", story);
		IntroShamanStoryController introShaman = StoryCamera<IntroShamanStoryController>("Camera - Intro Shaman", story);
		IntroMeteorStoryController introMeteor = StoryCamera<IntroMeteorStoryController>("Camera - Intro Meteor", story);
		EndingStoryController ending = StoryCamera<EndingStoryController>("Camera - Ending", story);
		GameOverStoryController gameOver = StoryCamera<GameOverStoryController>("Camera - Game Over", story);
		intro.CameraShaman = introShaman.gameObject;
		introShaman.CameraMeteor = introMeteor.gameObject;
		introMeteor.CameraStory = ending.CameraStory = gameOver.CameraStory = story.gameObject;
		story.Intro = intro.camera;
		story.Ending = ending.camera;
		story.GameOver = gameOver.camera;
		foreach (GameView camera in new GameView[] { intro, introShaman, introMeteor, ending, gameOver }) Wire(camera);
		// The 24-hour run's time on the ending (ShowTimeLabel shows it only in that mode).
		ShowTimeLabel time = Label("TimeScore", ending.gameObject).gameObject.AddComponent<ShowTimeLabel>();
		time.InfoText = Label("TimeScoreText", ending.gameObject, "Your time").gameObject;
		Wire(story);

		// Movies, language, Game Center, loading.
		movies.IntroButton = Movie("IntroMovie", movies, story, StoryView.eSTORY.INTRO, "Intro");
		movies.EndingButton = Movie("EndingMovie", movies, story, StoryView.eSTORY.ENDING, "Ending");
		movies.GameOverButton = Movie("GameOverMovie", movies, story, StoryView.eSTORY.GAME_OVER, "Game over");
		language.CheckEnglish = Sprite("CheckEnglish", language.gameObject);
		language.CheckPortuguese = Sprite("CheckPortuguese", language.gameObject);
		foreach (string name in new[] { "English", "Portuguese" })
		{
			UICheckboxTween tween = MenuButton<UICheckboxTween>(name, language.gameObject, name == "English" ? "English" : "Português");
			tween.Language = name;
			tween.duration = 0.2f;
			tween.tweenTarget = (name == "English" ? language.CheckEnglish : language.CheckPortuguese).transform;
		}
		GameObject dashboard = Obj("GameCenterDashboard", gameCenter.gameObject);
		dashboard.AddComponent<GameCenterDashboard>();
		dashboard.AddComponent<SetLeaderboard>();
		Send("OpenAchievements", gameCenter.gameObject, dashboard, "OpenAchievements", "Achievements");
		Send("OpenLeaderboards", gameCenter.gameObject, dashboard, "OpenLeaderboards", "Leaderboards");
		Send("SubmitScores", gameCenter.gameObject, dashboard, "SetScore", "Submit test scores");
		// SetAchievement's test triggers, as SetLeaderboard's for the scores: this one adds 5 to an
		// achievement of 1.
		dashboard.AddComponent<SetAchievement>();
		Send("TestAchievement", gameCenter.gameObject, dashboard, "SetAchievements3", "Test achievement");
		Label("LoadingText", loading.gameObject, "Loading...");

		MakePopup();
		MakeNotification();
		// Achievement hands each unlock to the scene's GameInfoController.
		Obj("GameInfoController").AddComponent<GameInfoController>();
		// Made last, so the views' own Start (StoryView's camera marks, ...) runs before its Start
		// deactivates them all and opens the first.
		Obj("NavigationController").AddComponent<NavigationController>().ViewList.AddRange(new GameView[]
			{ start, main, select, options, credits, achievements, shop, story, movies, language, gameCenter, loading });
	}

	// ---- shared with the level scene ----

	/// <summary>The scene's Popup: one panel per kind (inactive until shown), the buttons' labels
	/// on tappable parents whose messages reach the Popup (plain buttons: a level has no
	/// ColorConfig to style them), and the Popup's input-blocking collider.</summary>
	public static Popup MakePopup(GameObject parent = null)
	{
		GameObject go = Obj("Popup", parent);
		go.AddComponent<BoxCollider>();
		Popup popup = go.AddComponent<Popup>();
		System.Func<string, UIPanel> panel = name =>
		{
			UIPanel p = Obj(name, go).AddComponent<UIPanel>();
			p.gameObject.active = false;
			return p;
		};
		System.Func<string, UIPanel, string, string, UILabel> button = (name, p, function, text) => Caption(Message(name, p.gameObject, go, function, text));
		popup.LoadingPopup = panel("LoadingPopup");
		Label("LoadingText", popup.LoadingPopup.gameObject, "Loading...");
		popup.NoButtonPopup = panel("NoButtonPopup");
		popup.NoButtonPopupTitle = Label("Title", popup.NoButtonPopup.gameObject);
		popup.NoButtonPopupText = Label("Text", popup.NoButtonPopup.gameObject);
		popup.OneButtonPopup = panel("OneButtonPopup");
		popup.OneButtonPopupTitle = Label("Title", popup.OneButtonPopup.gameObject);
		popup.OneButtonPopupText = Label("Text", popup.OneButtonPopup.gameObject);
		popup.OneButtonButtonText = button("PopupOK", popup.OneButtonPopup, "ButtonClick_1ButtonPopup", "");
		popup.TwoButtonPopup = panel("TwoButtonPopup");
		popup.TwoButtonPopupTitle = Label("Title", popup.TwoButtonPopup.gameObject);
		popup.TwoButtonPopupText = Label("Text", popup.TwoButtonPopup.gameObject);
		popup.TwoButtonButton1Text = button("Popup2Button1", popup.TwoButtonPopup, "Button1Click_2ButtonPopup", "");
		popup.TwoButtonButton2Text = button("Popup2Button2", popup.TwoButtonPopup, "Button2Click_2ButtonPopup", "");
		popup.ThreeButtonPopup = panel("ThreeButtonPopup");
		popup.ThreeButtonPopupTitle = Label("Title", popup.ThreeButtonPopup.gameObject);
		popup.ThreeButtonPopupText = Label("Text", popup.ThreeButtonPopup.gameObject);
		popup.ThreeButtonButton1Text = button("Popup3Button1", popup.ThreeButtonPopup, "Button1Click_3ButtonPopup", "");
		popup.ThreeButtonButton2Text = button("Popup3Button2", popup.ThreeButtonPopup, "Button2Click_3ButtonPopup", "");
		popup.ThreeButtonButton3Text = button("Popup3Button3", popup.ThreeButtonPopup, "Button3Click_3ButtonPopup", "");
		popup.ConfirmationPopup = panel("ConfirmationPopup");
		popup.ConfirmationPopupTitle = Label("Title", popup.ConfirmationPopup.gameObject);
		popup.ConfirmationPopupText = Label("Text", popup.ConfirmationPopup.gameObject);
		popup.ConfirmationButtonYes = button("PopupYes", popup.ConfirmationPopup, "ButtonYesClick_ConfirmationPopup", "Yes").transform.parent;
		popup.ConfirmationButtonNo = button("PopupNo", popup.ConfirmationPopup, "ButtonNoClick_ConfirmationPopup", "No").transform.parent;
		popup.TwoButtonsLevelClearedPanel = panel("LevelClearedPopup");
		popup.LevelClearedSprite = Sprite("Sprite", popup.TwoButtonsLevelClearedPanel.gameObject);
		popup.LevelClearedContent = Label("Content", popup.TwoButtonsLevelClearedPanel.gameObject);
		popup.LevelClearedButton1 = button("PopupLevelCleared1", popup.TwoButtonsLevelClearedPanel, "Button1Click_LevelClearedPopup", "");
		popup.LevelClearedButton2 = button("PopupLevelCleared2", popup.TwoButtonsLevelClearedPanel, "Button2Click_LevelClearedPopup", "");
		popup.LevelClearedButton1Transform = popup.LevelClearedButton1.transform.parent;
		popup.LevelClearedButton2Transform = popup.LevelClearedButton2.transform.parent;
		return popup;
	}

	/// <summary>The scene's Notification: a panel that slides in with the text.</summary>
	public static Notification MakeNotification(GameObject parent = null)
	{
		Notification notification = Obj("Notification", parent).AddComponent<Notification>();
		notification.NotificationPanel = Obj("NotificationPanel", notification.gameObject).AddComponent<UIPanel>();
		notification.NotificationText = Label("NotificationText", notification.NotificationPanel.gameObject);
		notification.TimeOnScreen = 3f;
		return notification;
	}

	/// <summary>The persistent Achievement with its ten items in Config.ACHIEVEMENT_ID order, as
	/// its prefab holds them (filled once; Achievement's Start loads their progress).</summary>
	public static Achievement MakeAchievement()
	{
		Achievement achievement = Achievement.Instance;
		int[] totals = { 5, 1, 1, 20, 1, 1, 1, 1, 1, 1000 };
		if (achievement.AchievementsList.Count == 0)
			for (int i = 0; i < totals.Length; i++)
				achievement.AchievementsList.Add(new AchievementItem
				{
					ID = (Config.ACHIEVEMENT_ID)i,
					Total = totals[i],
					IconLocked = "Achievement" + (i + 1) + "Locked",
					IconUnlocked = "Achievement" + (i + 1),
					IconLink = "https://example.com/achievements/" + (i + 1),
				});
		return achievement;
	}

	/// <summary>The persistent EndGamePopupManager as its prefab sets it (filled once): the full game
	/// offered on the third win and every second one after, on the second failure and every second
	/// one after, from the first day.</summary>
	public static void MakePromotions()
	{
		EndGamePopupManager promotions = EndGamePopupManager.Instance;
		if (promotions.GameWinItems.Count > 0) return;
		promotions.FirstSuccessPopup = 3;
		promotions.IntervalSuccessPopup = 2;
		promotions.FirstFailurePopup = 2;
		promotions.IntervalFailurePopup = 2;
		promotions.GameWinItems.Add(Config.SHOP_ITEM_ID.ITEM_1);
		promotions.GameLoseItems.Add(Config.SHOP_ITEM_ID.ITEM_1);
	}

	/// <summary>Config's inspector data: credits (roles are localization keys), copyright key, links.</summary>
	static void ConfigData()
	{
		Config config = Config.Instance;
		if (config.Credits.Count > 0) return;
		config.LinkFacebook = "https://example.com/game";
		config.LinkTwitter = "https://example.com/twitter";
		config.Android.LinkMoreGames = "https://example.com/more-games";
		config.Android.LinkRating = "https://example.com/rate";
		config.Copyright = "Copyright";
		string[][] credits =
		{
			new[] { "CreditsDesign", "A. Designer" },
			new[] { "CreditsProgramming", "B. Programmer", "C. Programmer" },
			new[] { "CreditsArt", "D. Artist" },
			new[] { "CreditsMusic", "E. Composer" },
			new[] { "CreditsThanks", "Our players" },
		};
		foreach (string[] item in credits)
			config.Credits.Add(new CreditItem { Role = item[0], Names = new List<string>(item[1..]) });
	}

	// ---- menu shapes ----

	/// <summary>The button's label, renamed after the button so the printed screen names what to tap.</summary>
	static UILabel Caption(Component button)
	{
		UILabel label = button.GetComponentInChildren<UILabel>();
		label.name = button.name;
		return label;
	}

	/// <summary>A menu button: a background sprite and NGUI's press effects, styled by ColorConfig.</summary>
	static T MenuButton<T>(string name, GameObject parent, string text) where T : Component
	{
		T button = Button<T>(name, parent, text);
		Caption(button);
		Sprite("Background", button.gameObject).gameObject.AddComponent<SetColor>().ColorScheme = ColorConfig.COLOR.BUTTON_ENABLED;
		button.gameObject.AddComponent<UIButtonColor>();
		button.gameObject.AddComponent<UIButtonScale>();
		button.gameObject.AddComponent<SetButtonEffects>();
		return button;
	}

	static ChangePanel Go(string name, GameObject parent, string text, GameView next)
	{
		ChangePanel button = MenuButton<ChangePanel>(name, parent, text);
		button.NextView = next;
		return button;
	}

	static UIButtonMessage Send(string name, GameObject parent, GameObject target, string function, string text)
	{
		UIButtonMessage message = MenuButton<UIButtonMessage>(name, parent, text);
		message.target = target;
		message.functionName = function;
		return message;
	}

	static UISprite Sprite(string name, GameObject parent, float width = 1, float height = 1)
	{
		UISprite sprite = Obj(name, parent).AddComponent<UISlicedSprite>();
		sprite.transform.localScale = new Vector3(width, height, 1);
		return sprite;
	}

	/// <summary>A sprite layer that Rotate spins.</summary>
	static GameObject Spin(string name, GameObject parent)
	{
		GameObject go = Sprite(name, parent).gameObject;
		Rotate rotate = go.AddComponent<Rotate>();
		rotate.Camada = go;
		rotate.RotationTimer = 20f;
		rotate.Direction = 1;
		return go;
	}

	/// <summary>A paged view's dragged camera: off until its view opens (AutoCamera's Start needs the pages).</summary>
	static GameObject DragCamera(string name, GameObject parent, AutoCamera.MARKERMANAGER_ID id)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UIDraggableCamera>();
		go.AddComponent<AutoCamera>().ID = id;
		go.active = false;
		return go;
	}

	/// <summary>Drag on a page or button: press stops the camera, release settles it (targets set by the view).</summary>
	static void DragMessages(GameObject go, GameObject camera)
	{
		go.AddComponent<UIDragCamera>().draggableCamera = camera.GetComponent<UIDraggableCamera>();
		UIButtonMessage press = go.AddComponent<UIButtonMessage>();
		press.functionName = "StopAjustment";
		press.trigger = UIButtonMessage.Trigger.OnPress;
		UIButtonMessage release = go.AddComponent<UIButtonMessage>();
		release.functionName = "AjustNow";
		release.trigger = UIButtonMessage.Trigger.OnRelease;
	}

	/// <summary>The page markers: a table of marker prefabs, each lighting its "On" sprite.</summary>
	static GameObject Markers(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UITable>().padding = new Vector2(5, 0);
		GameObject marker = Obj("Marker");
		Sprite("Off", marker, 20, 20);
		marker.AddComponent<ActivateMarkerPage>().MarkerPage = Sprite("On", marker, 20, 20).gameObject;
		go.AddComponent<MarkerPageManager>().MarkerPage = Host.Prefab(marker);
		return go;
	}

	/// <summary>A 1280 x 720 page with a title and a table for its buttons.</summary>
	static GameObject PanelPrefab(string name, GameObject camera, int columns)
	{
		GameObject go = Obj(name);
		go.AddComponent<BoxCollider>();
		Sprite("Background", go, 1280, 720);
		Label("Title", go).transform.localPosition = new Vector3(0, 320, 0);
		UITable table = Obj("Table", go).AddComponent<UITable>();
		table.columns = columns;
		table.transform.localPosition = new Vector3(-100 * columns, 250, 0);
		DragMessages(go, camera);
		return Host.Prefab(go);
	}

	/// <summary>A level button: its own LoadLevel message (the view adds the drag ones), number,
	/// lock overlay, no-undo mark and three hidden stars.</summary>
	static GameObject LevelButtonPrefab(GameObject camera)
	{
		GameObject go = Obj("LevelButton");
		go.AddComponent<BoxCollider>();
		Sprite("Background", go, 200, 150);
		LevelButtonInfo info = go.AddComponent<LevelButtonInfo>();
		info.LevelNumber = Label("LevelNumber", go);
		info.Unavaliable = Sprite("Unavailable", go, 200, 150).gameObject;
		info.MarkOne = Spin("MarkOne", go);
		info.Star1LevelSelect = Sprite("Star1", go, 30, 30).gameObject;
		info.Star2LevelSelect = Sprite("Star2", go, 30, 30).gameObject;
		info.Star3LevelSelect = Sprite("Star3", go, 30, 30).gameObject;
		foreach (GameObject star in new[] { info.Star1LevelSelect, info.Star2LevelSelect, info.Star3LevelSelect }) star.GetComponent<UISprite>().enabled = false;
		UIButtonMessage load = go.AddComponent<UIButtonMessage>();
		load.target = go;
		load.functionName = "LoadLevel";
		go.AddComponent<UIDragCamera>().draggableCamera = camera.GetComponent<UIDraggableCamera>();
		return Host.Prefab(go);
	}

	/// <summary>An achievement button: child 1 is the sprite the view shows after a delay.</summary>
	static GameObject AchievementButtonPrefab(GameObject camera)
	{
		GameObject go = Obj("Achievement Button");
		go.AddComponent<BoxCollider>();
		Sprite("Background", go, 200, 200);
		Sprite("Unlocked", go, 150, 150).enabled = false;
		Sprite("Locked", go, 150, 150);
		Label("Label", go);
		go.AddComponent<AchievementButtonInfo>();
		DragMessages(go, camera);
		return Host.Prefab(go);
	}

	/// <summary>A story camera, off until its story plays, with the black screen it fades.</summary>
	static T StoryCamera<T>(string name, StoryView story) where T : GameView
	{
		T view = View<T>(name, story.gameObject);
		view.camera.enabled = false;
		typeof(T).GetField("BlackScreen")?.SetValue(view, Sprite("BlackScreen", view.gameObject).gameObject);
		return view;
	}

	static WatchMovieButton Movie(string name, MoviesView movies, StoryView story, StoryView.eSTORY which, string text)
	{
		WatchMovieButton button = MenuButton<WatchMovieButton>(name, movies.gameObject, text);
		button.StoryView = story;
		button.StoryToShow = which;
		return button;
	}
}
