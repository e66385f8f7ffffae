/*
 * Builds the game's one scene in code and wires it up before the first frame. Build clears the
 * component registry and creates the canvas and an inactive prefab root. It then adds one object
 * per manager, loads the CSV tables and fixed design values, and calls the section builders that
 * make panels, buttons and scroll views and fill the managers' fields. Every component goes
 * through Add, which records it in made, and Find looks components up there by type and name, so a
 * builder can reach objects an earlier builder made; this is why the builders must run in the
 * order Build calls them. Each button gets its handler as a persistent listener on a ButtonEvent
 * that also carries the fields the handler reads. Last, FillPlaceholders walks the registry and
 * gives each public engine-typed reference that is still null a blank object marked with
 * Placeholder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The scene, built in code: what the editor would have saved for the game's one scene.
public static partial class GameScene
{
    /// <summary>
    /// Every component made through Add, in creation order. Find returns the first match in this
    /// order, and FillPlaceholders starts its walk from it.
    /// </summary>
    static readonly List<Component> made = new List<Component>();
    /// <summary>
    /// Both are set at the start of Build. canvas is the parent of nearly every panel; prefabs is
    /// the inactive root that Prefab puts pool templates under.
    /// </summary>
    static Transform canvas, prefabs;
    /// <summary>
    /// Assigned in Build before BuildPrefabs runs. Prefab adds each template to its Pools list, so
    /// calling Prefab before this is set would throw on a null pool.
    /// </summary>
    static ObjectPool pool;

    // Tutorial steps in the order of TutorialManager.GuideImage.
    public static readonly float[] GuideSteps = { 1.1f, 1.2f, 1.3f, 2.1f, 2.2f, 3.1f, 3.2f, 3.3f, 3.4f, 4.1f, 4.2f, 5.1f, 5.2f, 5.3f, 5.4f, 5.5f,
        6.1f, 6.2f, 6.3f, 6.4f, 6.5f, 7.1f, 7.2f, 8.1f, 8.2f, 8.3f, 8.4f, 9.1f, 9.2f, 10.1f, 10.2f, 10.3f, 10.4f, 10.5f, 10.6f, 10.7f };
    // Each guide's hint names what the player clicks (or types, or slides) at that step.
    static readonly Dictionary<float, string> Hints = new Dictionary<float, string> {
        { 1.1f, "Touch your profile to open your company (Top_Profile)" }, { 1.2f, "Type your name (Player_NameInput) and confirm (Player_ChangeName)" },
        { 1.3f, "Choose your portrait (Player_ProfileOpen, then Player_Portrait1 to Player_Portrait8)" },
        { 2.1f, "Name your company (Company_NameInput) and confirm (Company_ChangeName)" },
        { 2.2f, "Choose a logo (Company_LogoOpen, then Company_Logo1 to Company_Logo8)" }, { 3.1f, "Invest in your company (Player_InvestOpen)" },
        { 3.2f, "Invest at least 4,000 fab (slide Invest_Slider to 0.8 or more)" }, { 3.3f, "Invest (Player_Invest)" },
        { 3.4f, "Close the profile (Company_Close)" },
        { 4.1f, "Touch your building under construction (Player/Company(Clone))" }, { 4.2f, "Finish the building for free (Company_SpeedUp)" },
        { 5.1f, "Open your staff (Tutorial5_Staff)" }, { 5.2f, "Open the staff page (Tab_Staff)" },
        { 5.3f, "Look for candidates (Staff_RecruitOpen)" }, { 5.4f, "Hire three candidates (Staff_Hire on a candidate)" },
        { 5.5f, "Close the candidates (Staff_RecruitClose)" },
        { 6.1f, "Start a new game (Tutorial6_NewProject)" }, { 6.2f, "Open the new project page (Tab_NewProject)" },
        { 6.3f, "Fill this page: name the game (type Game_NameInput), choose a genre (Game_GenreOpen) or add someone (Game_AddDev1, Game_AddDesigner1, Game_AddPM1 or Game_AddMarketer1, then Staff_Select)" },
        { 6.4f, "Go to the next page (Game_PageNext)" }, { 6.5f, "Launch the game (Game_Launch)" },
        { 7.1f, "Open the games in development (Game_DevelopingList)" }, { 7.2f, "Finish the game for free (Game_SpeedUp)" },
        { 8.1f, "Open your games (Tutorial8_Games)" }, { 8.2f, "Open the games page (Tab_Games)" },
        { 8.3f, "Advertise your game (Game_AdCampaign), set a budget (slide Ad_Slider) and add it (Ad_AddBudget)" },
        { 8.4f, "Close the panel (Company_Close)" },
        { 9.1f, "Get a free review (FreeReview_Request)" }, { 9.2f, "See the viewers come (FreeReview_GuideOK)" },
        { 10.1f, "Open your staff (Tutorial10_Staff)" }, { 10.2f, "Open the staff page (Tab_Staff)" },
        { 10.3f, "Train someone (Staff_Train on a person)" },
        { 10.4f, "Choose the skill to train (Staff_TrainDev, Staff_TrainDesign, Staff_TrainProductManagement or Staff_TrainMarketing, in the panel Staff_Train opens)" },
        { 10.5f, "Close the panel (Company_Close)" }, { 10.6f, "Open the staff in training (Staff_TrainingList)" },
        { 10.7f, "Finish the training for free (Staff_SpeedUp)" } };
    // Each step's panel: its title, and for the steps that open a page of the company panel the button that does.
    static readonly string[] TutorialTitles = { "Step 1 of 10: introduce yourself", "Step 2 of 10: found your company",
        "Step 3 of 10: invest in your company", "Step 4 of 10: your first building", "Step 5 of 10: hire your staff",
        "Step 6 of 10: make your first game", "Step 7 of 10: finish the development", "Step 8 of 10: advertise your game",
        "Step 9 of 10: a free review", "Step 10 of 10: train your staff" };

    // The buttons whose labels TranslateManager.Translation holds: what the interface table's words name, in its column order.
    static readonly string[] Translated = { "Top_Profile", "Menu_Setting", "Menu_Shop", "Menu_Goal", "Company_Help", "Player_InvestOpen",
        "Company_Construct", "Staff_RecruitOpen", "Company_Close", "Tab_Profile", "Tab_Value", "Tab_Asset", "Tab_MarketShare", "Tab_MA",
        "Tab_NewProject", "Tab_Staff", "Tab_Games", "Tab_Ranking", "Tab_Users" };

    /// <summary>
    /// Main calls this once, then runs frames until DataManager reports loading finished and its
    /// LoadingScene is inactive.
    /// </summary>
    public static void Build()
    {
        // Clearing first keeps components from an earlier Build out of Find and FillPlaceholders.
        made.Clear();
        // Pairs with the EndScene call at the end of Build; every object of the scene is made
        // between the two calls.
        EngineHost.BeginScene();
        canvas = Obj("Canvas", null).transform;
        // Made inactive, so the templates Prefab creates under it are inactive in the hierarchy
        // even though each one is active itself.
        prefabs = Obj("Prefabs", null, false).transform;

        // Managers, one object each.
        var tm = Add<TranslateManager>("TranslateManager", null);
        // Its LoadingScene and LoadingBar come from BuildLoading, and Main's wait loop reads both.
        var dm = Add<DataManager>("DataManager", null);
        var mm = Add<MenuManager>("MenuManager", null);
        var gm = Add<GroupManager>("GroupManager", null);
        var tut = Add<TutorialManager>("TutorialManager", null);
        var ui = Add<UIAnimationManager>("UIAnimationManager", null);
        var market = Add<MarketManager>("MarketManager", null);
        var sound = Add<SoundManager>("SoundManager", null);
        Add<SocialRankManager>("SocialRankManager", null);
        var ad = Add<AdManager>("AdManager", null);
        Add<IAPManager>("IAPManager", null);
        // Its Target, Reward, GoalText, GoalButton and CurrentProcess lists are all filled to the
        // length of GoalTargets, so they line up index for index.
        var goals = Add<AcheivementManager>("AcheivementManager", null);
        var alarms = Add<AlarmManager>("AlarmManager", null);
        Add<TouchPanel>("TouchPanel", null);
        // Kept in the static field as well, because Prefab registers templates in this pool.
        pool = Add<ObjectPool>("ObjectPool", null);

        // Tables and design values.
        tm.Language = Table("Language.csv"); tm.Name = Table("Name.csv"); tm.Review_CSV = Table("Review.csv");
        // Set to the empty string rather than left at its default of null.
        tm.MyLanguage = "";
        // A missing Name.csv gives Rows a single row holding one empty cell, so every count below
        // comes out as 0.
        string[][] names = Rows(tm.Name.text);
        // The game-name count is the shorter of rows 0 and 1, so every index below it has a cell
        // in both rows. For example, 40 filled cells in row 0 and 35 in row 1 give 35.
        tm.TotalGameName = Math.Min(Cells(names, 0), Cells(names, 1));
        // Rows 2 to 5 each give one count, with trailing empty cells left out.
        tm.TotalWorkername = Cells(names, 2); tm.TotalAICompanyName = Cells(names, 3);
        tm.TotalGlobalCompanyName = Cells(names, 4); tm.TotalGlobalOwnerName = Cells(names, 5);

        // Eighteen entries, one per genre index. AddRange appends, so these follow whatever the
        // list already holds.
        gm.Genre_DevelopingTime.AddRange(new float[] { 300, 360, 240, 240, 240, 300, 180, 300, 270, 270, 240, 330, 480, 420, 330, 420, 210, 210 });
        market.AvailableIPOValue = 1000000; market.ResetGlobalTime = 300;
        ad.LetmeShowyou_Interstitial = 10; ad.FreeReviewAdTime_Reset = 300; ad.SubsidyAdTime_Reset = 300; ad.TheNumberOfShare = 3;
        // One progress counter per goal, each starting at 0, so CurrentProcess lines up with the
        // Target and Reward lists that BuildGoals fills.
        for (int i = 0; i < GoalTargets.Length; i++) goals.CurrentProcess.Add(0);
        // The background music source gets its own child object under SoundManager.
        sound.BGmusicAudio = Add<AudioSource>("BGM", sound.transform);
        // Makes three clips, Track1 to Track3, with lengths 90, 120 and 150 (90 + 30 * i).
        for (int i = 0; i < 3; i++) sound.BGMList.Add(new AudioClip { name = "Track" + (i + 1), length = 90 + 30 * i });

        // Art: portraits (profiles 1 to 8), staff pictures, logos and building colours (0 to 8), spare numbers 0 to 8.
        ui.PlayerImage = Sprites("Portrait", 8); ui.StaffImage = Sprites("Staff", 12); ui.CompanyLogo = Sprites("Logo", 9);
        // Nine building colours and spare indices 0 to 8, one for each of the 9 logo sprites.
        for (int i = 0; i < 9; i++)
        {
            // Each channel changes linearly with i: i = 0 gives (40, 200, 90) and i = 8 gives
            // (232, 56, 210), so every value stays within a byte.
            ui.CompanyBI.Add(new Color32((byte)(40 + 24 * i), (byte)(200 - 18 * i), (byte)(90 + 15 * i), 255));
            ui.PlayerImageCount.Add(i); ui.CompanyLogoCount.Add(i);
        }

        // Order matters here. BuildTop makes BottomPanel, which BuildTutorial hides during the
        // tutorial. BuildInformationTab makes the pages that BuildProfile and BuildGoals write
        // into.
        BuildTop(mm, tm, market);
        BuildLoading(dm);
        BuildTutorial(tut, mm);
        BuildInformationTab(mm, tm, ui);
        BuildProfile(mm, tm, ui, tut);
        BuildAdPanels(ad);
        BuildAlarms(alarms);
        BuildGoals(goals, mm);
        // Needs the pool and the logo sprites and colours filled above.
        BuildPrefabs(ui);

        // The player and 8 competitors: with 9 portraits and logos the spare lists stay at 0 to 8 after each pick.
        var player = Add<PlayerInformation>("Player", null);
        // The player takes slot 0 of DataCompany, ahead of the eight competitors.
        player.isPlayer = true; player.PlayerName = "";
        gm.Player = player; gm.DataCompany.Add(player);
        // These lookups rely on BuildTop and BuildProfile having made images with these names; a
        // name that was never made yields null.
        player.PlayerMainScreenProfile = Find<Image>("PlayerMainScreenProfile");
        player.PlayerProfileScreenProfile = Find<Image>("PlayerPortrait"); player.CompanyProfileScreenLogo = Find<Image>("CompanyLogo");
        for (int i = 1; i <= 8; i++)
        {
            var c = Add<PlayerInformation>("Competitor" + i, null);
            // Competitors are spaced 3 units apart on x, from Competitor1 at 3 to Competitor8 at
            // 24.
            c.PlayerName = ""; c.transform.position = new Vector3(3 * i, 0, 0);
            gm.Competitor.Add(c); gm.DataCompany.Add(c);
        }

        // area scene parts
        BuildCompany();
        BuildMarket();
        BuildAds();
        BuildGoalsArea();
        BuildTraffic();
        BuildStaff();
        BuildGames();
        BuildShop();
        BuildSettings();
        // Each name in Translated must have a Button by this point; otherwise Find returns null
        // and the GetComponentInChildren call throws. The label is found even when inactive, and
        // its index in Translation follows the order of Translated.
        foreach (string button in Translated) tm.Translation.Add(Find<Button>(button).GetComponentInChildren<Text>(true));

        // Runs after every builder, so it fills only the references they all left null.
        FillPlaceholders();
        EngineHost.EndScene();
    }

    static void BuildTop(MenuManager mm, TranslateManager tm, MarketManager market)
    {
        Transform top = Obj("Top", canvas).transform;
        // CompanyInformation_Number selects what the handler works on: the profile button uses 1,
        // and the tutorial's staff, new project and games buttons use 7, 6 and 8.
        var profile = BtnEvent("Top_Profile", top, "ButtonEvent_CompanyInformationUI", "Company");
        profile.CompanyInformation_Number = 1;
        mm.Profile = profile.gameObject;
        Add<Image>("PlayerMainScreenProfile", profile.transform);
        tm.Top_CorporateAssetNumber = Label("Asset", top, ""); tm.Top_CorporateValueNumber = Label("Value", top, "");
        tm.Top_GameNumber = Label("Games", top, ""); tm.Top_UserNumber = Label("Users", top, "");
        mm.Warning = Img("Warning", top, new Color32(17, 34, 45, 255));
        // The warning's time label starts hidden under the warning image.
        mm.WarningTime = Label("WarningTime", mm.Warning.transform, ""); mm.WarningTime.gameObject.SetActive(false);
        market.Top_UI_MarketShare = Add<Image>("MarketShare", top);
        // FreeCash hangs under the canvas rather than the top bar, and starts hidden.
        mm.FreeCash = Img("FreeCash", canvas, new Color32(21, 34, 44, 255)).gameObject; mm.FreeCash.SetActive(false);
        mm.BottomPanel = Obj("BottomPanel", canvas);
    }

    static void BuildLoading(DataManager dm)
    {
        dm.isNew = true;
        dm.LoadingScene = Obj("LoadingScene", canvas);
        dm.LoadingBar = Add<Image>("LoadingBar", dm.LoadingScene.transform);
        // The bar starts empty; Main prints its fill amount once loading is over.
        dm.LoadingBar.fillAmount = 0;
        // Made inactive with an EffectManager on it, and only its GameObject is kept.
        dm.PauseLoading = Add<EffectManager>("PauseLoading", canvas, false).gameObject;
        Label("Text", dm.PauseLoading.transform, "Loading...");
    }

    static void BuildTutorial(TutorialManager tut, MenuManager mm)
    {
        // Steps count from 1, so step n's panel is TutorialList[n - 1].
        tut.TutorialNumber = 1;
        Transform panels = Obj("Tutorial", canvas).transform;
        for (int i = 1; i <= 10; i++)
        {
            // Each step panel starts inactive and gets its title from the same index in
            // TutorialTitles.
            tut.TutorialList.Add(Obj("Tutorial" + i, panels, false));
            Label("Text", tut.TutorialList[i - 1].transform, TutorialTitles[i - 1]);
        }
        // Steps 5, 6, 8 and 10 open the staff, new project and games pages; the bottom menu is hidden meanwhile.
        BtnEvent("Tutorial5_Staff", tut.TutorialList[4].transform, "ButtonEvent_CompanyInformationUI", "Staff").CompanyInformation_Number = 7;
        BtnEvent("Tutorial6_NewProject", tut.TutorialList[5].transform, "ButtonEvent_CompanyInformationUI", "New project").CompanyInformation_Number = 6;
        BtnEvent("Tutorial8_Games", tut.TutorialList[7].transform, "ButtonEvent_CompanyInformationUI", "Games").CompanyInformation_Number = 8;
        BtnEvent("Tutorial10_Staff", tut.TutorialList[9].transform, "ButtonEvent_CompanyInformationUI", "Staff").CompanyInformation_Number = 7;
        // The progress bar starts hidden. Its marks are Progress2 to Progress10, nine in all, so
        // ProgressList[k] is the mark for step k + 2.
        mm.TutorialProgressBar = Obj("TutorialProgressBar", canvas, false);
        for (int i = 2; i <= 10; i++) tut.ProgressList.Add(Obj("Progress" + i, mm.TutorialProgressBar.transform, false));
        tut.Greeting = Obj("Greeting", panels); // under the tutorial's panels: a resumed game hides them
        Label("Text", tut.Greeting.transform, "Welcome, new CEO! Found your game company and make it the biggest.");
        // The greeting's Start button names step 1's panel to open and the greeting itself to
        // close.
        var next = BtnEvent("Tutorial_Greeting", tut.Greeting.transform, "Player_TutorialGreeting_Next", "Start");
        next.isGreetingFinished = true; next.OpenUI = tut.TutorialList[0]; next.Close = tut.Greeting;
        tut.TutorialIntroduction = Obj("TutorialIntroduction", panels, false);
        tut.FinalGuide = Obj("FinalGuide", canvas, false);
        Transform guides = Obj("Guides", canvas).transform;
        // The root of all guides is hidden after the tutorial; each guide under it also starts
        // inactive.
        tut.HideAfterTutorial.Add(guides.gameObject);
        foreach (float step in GuideSteps)
        {
            // Invariant culture keeps the dot on any locale: step 10.1 gives "Guide 10.1" and step
            // 1.1 gives "Guide 1.1".
            var g = Add<TutorialGuideInformation>("Guide " + step.ToString("0.0#", System.Globalization.CultureInfo.InvariantCulture), guides, false);
            g.CurrentTutorialGuideNumber = step; g.isTutorialGuide = true;
            g.Guide = Add<Image>(g.gameObject);
            // Hints[step] throws KeyNotFoundException for any step in GuideSteps without a hint.
            // GuideImage[k] belongs to GuideSteps[k].
            Label("Hint", g.transform, Hints[step]);
            tut.GuideImage.Add(g);
        }
        tut.HideDuringTutorial.Add(mm.BottomPanel);
        // The progress bar and all tutorial panels go into the list of objects hidden once the
        // tutorial ends.
        tut.HideAfterTutorial.Add(mm.TutorialProgressBar); tut.HideAfterTutorial.Add(panels.gameObject);
    }

    // The company tab: its pages (ScreenSize) and the scroll views (ViewportManager) with their row parents.
    static void BuildInformationTab(MenuManager mm, TranslateManager tm, UIAnimationManager ui)
    {
        // The company tab starts hidden; Company_Close names it as the object to close.
        GameObject tab = Obj("InformationTab_Company", canvas, false);
        mm.InformationTab_Company = tab;
        mm.InformationTab_CompanyRectTransform = Add<RectTransform>(tab);
        tm.CompanyTab_Text = Label("Title", tab.transform, "");
        var screen = Add<ScreenSize>("Pages", tab.transform, false);
        mm.Resolution_Current = screen;
        // Reflection gives each public GameObject field of ScreenSize an inactive child named
        // after the field, which sets screen.MA, screen.Staff and the other pages used below. A
        // new GameObject field gets its page without any change here.
        foreach (FieldInfo f in typeof(ScreenSize).GetFields()) if (f.FieldType == typeof(GameObject)) f.SetValue(screen, Obj(f.Name, screen.transform, false));
        // The settings pages get a ScreenSize of their own, but no page children are made for it
        // here.
        mm.Resolution_Current_Setting = Add<ScreenSize>("SettingPages", canvas, false);
        var close = BtnEvent("Company_Close", tab.transform, "ButtonEvent_CloseUI", "Close");
        close.Close = tab;

        // Viewport returns the Content child through out as the parent for rows, so each manager
        // and its parent are set in one call. The MA and Rank pages each hold two views.
        mm.MA_LocalViewportManager = Viewport("LocalMarket", screen.MA, out mm.MA_LocalParent);
        mm.MA_GlobalViewportManager = Viewport("GlobalMarket", screen.MA, out mm.MA_GlobalParent);
        mm.StaffViewportManager = Viewport("StaffList", screen.Staff, out mm.StaffParent);
        mm.StaffRecruitViewportManager = Viewport("RecruitList", screen.Staff, out mm.RecruitParent);
        mm.ProjectViewportManager = Viewport("ProjectStaffList", screen.NewProject, out mm.ProjectParent);
        // The project staff list starts hidden inside the new project page.
        mm.ProjectViewportManager.gameObject.SetActive(false);
        mm.MarketShareViewportManager = Viewport("MarketShareList", screen.MarketShare, out mm.MarketShareParent);
        mm.GameViewportManager = Viewport("GameList", screen.Game, out mm.GameParent);
        mm.Rank_DownloadViewportManager = Viewport("RankDownload", screen.Rank, out mm.Rank_DownloadParent);
        mm.Rank_RevenueViewportManager = Viewport("RankRevenue", screen.Rank, out mm.Rank_RevenueParent);
        // The lists of games in development and staff in training hang directly under the canvas,
        // hidden, each with its own scroll view.
        mm.OnDevelopingList = Obj("OnDevelopingList", canvas, false);
        mm.OnDevelopingManager = Viewport("Developing", mm.OnDevelopingList, out mm.OnDevelopingParent);
        mm.OnEducatingList = Obj("OnEducatingList", canvas, false);
        mm.OnEducatingManager = Viewport("Educating", mm.OnEducatingList, out mm.OnEducatingParent);
        mm.ReviewerParent = Obj("Reviewers", canvas).transform;
        mm.ObjectParent = Obj("ObjectParent", canvas, false).transform;
        // The game being set up. Its ObjectName "Game" matches the pool name of the Game template,
        // and its name and genre start as empty strings instead of null.
        var project = Add<GameInformation>("Project", screen.NewProject.transform);
        project.ObjectName = "Game"; project.GameName = ""; project.GameGenre = "";
        mm.GameOnDevelopement = project;
        mm.Estimating = Add<NewProjectPoint>("Estimate", screen.NewProject.transform);
        mm.EducationObject = Add<Education_Staff>("Education", canvas, false).gameObject;
        // Nine rows, as many as DataCompany holds (the player plus eight competitors). Index k of
        // the three MS lists is row Share k + 1.
        for (int i = 0; i < 9; i++)
        {
            Transform row = Obj("Share" + (i + 1), screen.MarketShare.transform).transform;
            ui.MS_CompanyBI.Add(Add<Image>("Colour", row));
            ui.MS_CompanyName.Add(Label("Name", row, "")); ui.MS_CompanyMS.Add(Label("Share", row, ""));
        }
    }

    // The profile page: player name, portrait, the 5000 reward, company name, logo and investing.
    static void BuildProfile(MenuManager mm, TranslateManager tm, UIAnimationManager ui, TutorialManager tut)
    {
        // Reads the Profile page made by BuildInformationTab, so this must run after it.
        Transform page = mm.Resolution_Current.Profile.transform;
        tm.Profile_PlayName = Label("PlayerName", page, ""); tm.Profile_UserAssetNumber = Label("PlayerCash", page, "");
        tm.Profile_CompanyName = Label("CompanyName", page, ""); tm.Profile_CompanyAssetNumber = Label("CompanyCash", page, "");
        var nameInput = Input("Player_NameInput", page);
        var changeName = BtnEvent("Player_ChangeName", page, "Player_ChangeName", "OK");
        // Player_ChangeName reads the typed name through the PlayerName field. AlarmNumber 0 is
        // the index of the rename text in AlarmTexts.
        changeName.PlayerName = nameInput; changeName.AlarmNumber = 0;
        Add<Image>("PlayerPortrait", page);

        GameObject picker = Obj("PortraitPicker", canvas, false), reward = Obj("RewardPanel", canvas, false);
        var openPicker = BtnEvent("Player_ProfileOpen", page, "Player_ProfileOpen", "Portrait");
        // Besides opening the picker, this names PickerGuide, a hidden child of the picker, as the
        // object to close.
        openPicker.OpenUI = picker; openPicker.Close = Obj("PickerGuide", picker.transform, false);
        for (int i = 1; i <= 8; i++)
        {
            var b = BtnEvent("Player_Portrait" + i, picker.transform, "Player_ProfileSelect", "Portrait " + i);
            // Each portrait button carries its number from 1 to 8, opens the reward panel and
            // closes the picker. AlarmNumber 1 is the index of the portrait text in AlarmTexts.
            b.PlayerProfileNumber = i; b.OpenUI = reward; b.Close = picker; b.AlarmNumber = 1;
            // The portrait's person: the player's own card (salary 0), a different strength for each portrait.
            var who = Add<StaffInformation>(b.gameObject);
            // Sprites count from 0, so portrait i shows PlayerImage[i - 1].
            who.StaffName = "CEO"; who.StaffImage = ui.PlayerImage[i - 1];
            // Skills rotate through 10, 15, 20 and 25. For portrait 1 that gives Dev 15, Design
            // 20, Product management 25 and Marketing 10.
            who.Skill_Dev = 10 + 5 * (i % 4); who.Skill_Design = 10 + 5 * ((i + 1) % 4);
            who.Skill_ProductManagement = 10 + 5 * ((i + 2) % 4); who.Skill_Marketing = 10 + 5 * ((i + 3) % 4);
            b.ProfileInformation = who;
        }
        Label("Text", reward.transform, "Your first reward: 5,000 fab to found your company");
        var take = BtnEvent("Player_Reward", reward.transform, "Player_ProfileSelect_Reward", "Take");
        // Take names the same panels as the portrait buttons: the reward panel to open and the
        // picker to close.
        take.OpenUI = reward; take.Close = picker;

        // Shown step by step in tutorial step 2 (Tutorial2HideInspector), hidden during the rest of the tutorial.
        GameObject companyName = Obj("CompanyNameArea", page, false), logo = Obj("LogoArea", page, false), invest = Obj("InvestArea", page, false);
        // The same three areas go into both lists: shown step by step during step 2 and hidden for
        // the rest of the tutorial.
        tut.Tutorial2HideInspector.AddRange(new[] { companyName, logo, invest });
        tut.HideDuringTutorial.AddRange(new[] { companyName, logo, invest });
        var companyInput = Input("Company_NameInput", companyName.transform);
        var changeCompany = BtnEvent("Company_ChangeName", companyName.transform, "Company_ChangeName", "OK");
        // Company_ChangeName reads the company input through the same PlayerName field.
        // AlarmNumber 2 is the index of the company rename text.
        changeCompany.PlayerName = companyInput; changeCompany.AlarmNumber = 2;

        Add<Image>("CompanyLogo", logo.transform);
        GameObject logos = Obj("LogoPicker", canvas, false);
        // The logo picker opens with the plain open handler and has no guide object.
        BtnEvent("Company_LogoOpen", logo.transform, "ButtonEvent_Open", "Logo").OpenUI = logos;
        for (int i = 1; i <= 8; i++)
        {
            var b = BtnEvent("Company_Logo" + i, logos.transform, "Company_ProfileSelect", "Logo " + i);
            // Logo buttons carry 1 to 8 and close the picker. AlarmNumber 3 is the index of the
            // logo text.
            b.PlayerProfileNumber = i; b.Close = logos; b.AlarmNumber = 3;
        }

        GameObject panel = Obj("InvestPanel", canvas, false);
        tm.Invest_UserAssetNumber = Label("PlayerShare", panel.transform, ""); tm.Invest_CompanyAssetNumber = Label("CompanyShare", panel.transform, "");
        // The slider's ButtonEvent holds the one slider that the invest button and the open button
        // below also read, so all three see the same value.
        var sliderEvent = SliderEvent("Invest_Slider", panel.transform, "Player_InvestNumberChange");
        Slider slider = sliderEvent.ChangeAssetSlider;
        var investBtn = BtnEvent("Player_Invest", panel.transform, "Player_InvestToCompany", "Invest");
        investBtn.ChangeAssetSlider = slider; investBtn.Close = panel;
        // Invest starts disabled. The slider's handler gets this button through ButtonInteracitve.
        investBtn.GetComponent<Button>().interactable = false;
        sliderEvent.ButtonInteracitve = investBtn.GetComponent<Button>();
        // Opening the invest panel reuses Player_ProfileOpen and also hands over the slider and
        // the invest button.
        var openInvest = BtnEvent("Player_InvestOpen", invest.transform, "Player_ProfileOpen", "Invest");
        openInvest.ChangeAssetSlider = slider; openInvest.ButtonInteracitve = investBtn.GetComponent<Button>(); openInvest.OpenUI = panel;
    }

    /// <summary>
    /// Sixteen texts. Index N becomes popup AlarmN and its close button's AlarmNumber, so this
    /// order defines the alarm numbers. For example, Staff_Hire's 5 matches the text about having
    /// no room for more staff.
    /// </summary>
    static readonly string[] AlarmTexts = { "Rename yourself after a short video?", "Change your portrait after a short video?",
        "Rename your company after a short video?", "Change your logo after a short video?", "No video is ready. Try again later.",
        "No room for more staff: upgrade your building.", "Not enough company cash to build.", "Your company is not worth enough to list yet.",
        "Your company is listed. A buyer will come.", "No internet connection.", "Choose a name, a genre and someone for every role.",
        "Bankruptcy warning! Bring the cash above zero in 100 seconds.", "This skill is already at 100.", "Not enough cash to buy this company.",
        "Enjoying the game? Rate us!", "You received 5,000 fab to found your company!" };

    // One popup per alarm number (AlarmManager.Alarms), each with a close button "AlarmN_Close".
    static void BuildAlarms(AlarmManager alarms)
    {
        alarms.Alarm = Obj("Alarm", canvas);
        // Popups takes names from the root's name, so the popups become Alarm0 to Alarm15, closed
        // by Alarm0_Close to Alarm15_Close.
        Popups(alarms.Alarm, AlarmTexts, "CancelAlarm", alarms.Alarms);
    }

    // Hidden popups "<root>N" under root, one a text, each closed by "<root>N_Close" (its ButtonEvent's AlarmNumber is N).
    static void Popups(GameObject root, string[] texts, string closeHandler, List<GameObject> popups)
    {
        for (int i = 0; i < texts.Length; i++)
        {
            // Each popup is an inactive child named after the root plus the index. For example,
            // root Alarm with i = 4 gives Alarm4, closed by Alarm4_Close.
            GameObject popup = Obj(root.name + i, root.transform, false);
            Label("Text", popup.transform, texts[i]);
            BtnEvent(root.name + i + "_Close", popup.transform, closeHandler, "Close").AlarmNumber = i;
            // Popups are appended, so a popup's list index equals its AlarmNumber only if the list
            // was empty before the call.
            popups.Add(popup);
        }
    }

    // Goals 1 to 12 (AcheivementManager): target, reward, a progress text and a claim button "GoalN_Claim" on the goal page;
    // the celebration's confetti corners and the star's start.
    static readonly int[] GoalTargets = { 3600, 3, 5, 8, 5, 100000, 500000, 1000, 3, 3, 1, 1000000 };
    /// <summary>
    /// Rewards pair with GoalTargets by index; both hold 12 entries.
    /// </summary>
    static readonly float[] GoalRewards = { 1000, 3000, 3000, 2000, 2000, 5000, 5000, 5000, 2000, 2000, 10000, 10000 };

    static void BuildGoals(AcheivementManager goals, MenuManager mm)
    {
        // Reads the Goal page made by BuildInformationTab.
        Transform page = mm.Resolution_Current.Goal.transform;
        goals.Target.AddRange(GoalTargets); goals.Reward.AddRange(GoalRewards);
        for (int i = 0; i < GoalTargets.Length; i++)
        {
            Transform row = Obj("Goal" + (i + 1), page).transform;
            goals.GoalText.Add(Label("Progress", row, ""));
            var claim = BtnEvent("Goal" + (i + 1) + "_Claim", row, "Acheivement_GetReward", "Claim");
            // The claim button carries the goal's 1-based number, so GoalButton[k] claims goal k +
            // 1.
            claim.CompanyInformation_Number = i + 1;
            goals.GoalButton.Add(claim.GetComponent<Button>());
        }
        // Both celebration corners are active objects under the canvas.
        goals.CelebrationLeft = Obj("CelebrationLeft", canvas).transform;
        goals.CelebrationRight = Obj("CelebrationRight", canvas).transform;
        mm.StarAnimation = Obj("StarAnimation", canvas);
    }

    // The free-review and subsidy panels; the viewer boost runs on a second, inactive trigger.
    static void BuildAdPanels(AdManager ad)
    {
        // One component type serves twice: this active holder keeps the two panels, and the
        // inactive FreeReviewOn below runs the viewer boost.
        var panels = Add<Ad_RewardedTrigger>("AdPanels", canvas);
        ad.FreeReview = panels;
        panels.FreeReview = Obj("FreeReviewPanel", panels.transform, false);
        // Each timer starts equal to its reset value, 30.
        panels.FreeReview_TimeLapsed = panels.FreeReview_TimeLapsed_Reset = 30;
        panels.Subsidy = Obj("SubsidyPanel", panels.transform, false);
        panels.Subsidy_TimeLapsed = panels.Subsidy_TimeLapsed_Reset = 30;
        var on = Add<Ad_RewardedTrigger>("FreeReviewOn", canvas, false);
        // The boost's timer and its reset value both start at 60.
        on.FreeReview_On = on.FreeReview_On_Reset = 60;
        on.Viewer = Label("Viewer", on.transform, "");
        // Three active spawn points under the trigger.
        for (int i = 0; i < 3; i++) on.Subscriber.Add(Obj("SubscriberSpawn" + i, on.transform).transform);
        // The panel holder reaches the inactive trigger through this field.
        panels.FreeReview_On_GameObject = on;
    }

    static void BuildPrefabs(UIAnimationManager ui)
    {
        var company = Prefab<CompanyInformation>("Company");
        // The company template starts with empty name strings and the first logo and colour.
        company.CompanyName = ""; company.OwnerNameIfGlobal = ""; company.SocialRank = 60; company.BankruptinSec = 100;
        company.CompanyLogo = ui.CompanyLogo[0]; company.CompanyBI = ui.CompanyBI[0];
        // Eleven objects, all hidden: Building[0] is the construction site and Building1 to
        // Building10 follow it.
        for (int i = 0; i <= 10; i++) company.Building.Add(Obj(i == 0 ? "Construction" : "Building" + i, company.transform, false));
        // The construction bar sits under the construction site object.
        company.NextBuilding_ConstrucBar = Add<Image>("ConstructionBar", company.Building[0].transform);
        company.UI_CompanyLogo = Add<SpriteRenderer>("Logo", company.transform);
        company.UI_CompanyLogo.sprite = ui.CompanyLogo[0];
        // Per level: price, seconds to build, maintenance a day. Level 1 costs less than the tutorial's 4000 and takes
        // 20 minutes, so the tutorial reaches its free speed-up first.
        company.Building_Price.AddRange(new float[] { 0, 3000, 20000, 80000, 250000, 800000, 2500000, 8000000, 25000000, 80000000, 250000000, 800000000 });
        // The list index is the level, and level 0 costs nothing. For example, level 3 pairs a
        // price of 80000 with 3600 seconds to build and 8000 maintenance.
        company.Building_ConstructionTime.AddRange(new float[] { 0, 1200, 1800, 3600, 7200, 10800, 14400, 21600, 28800, 43200, 64800, 86400 });
        company.Building_MaintenanceCost.AddRange(new float[] { 0, 1000, 3000, 8000, 20000, 50000, 120000, 300000, 700000, 1500000, 3000000, 6000000 });

        Prefab<StaffInformation>("Staff");
        var game = Prefab<GameInformation>("Game");
        game.GameName = ""; game.GameGenre = "";

        var reviewer = Prefab<Animation_Reviewer>("Reviewer");
        reviewer.isActive = true; reviewer.Speed = 0.01f;
        reviewer.Background = Add<Image>("Background", reviewer.transform);
        // Four viewer sprites, which the Subscriber template below shares by reference.
        reviewer.RandomSubscriber = Sprites("Viewer", 4);
        // Five rating stars, all hidden.
        for (int i = 1; i <= 5; i++) reviewer.Rating.Add(Obj("Star" + i, reviewer.transform, false));
        var sub = Prefab<Subscriber>("Subscriber");
        // Uses the same speed and viewer sprite list as the reviewer.
        sub.isActive = true; sub.Speed = 0.01f; sub.RandomSubscriber = reviewer.RandomSubscriber;
        sub.SubscriberImage = Add<SpriteRenderer>(sub.gameObject);

        var staffRow = Prefab<UIObjectBar>("StaffUI");
        // Each staff row carries its fire and train buttons, and keeps their GameObjects.
        staffRow.Fire = BtnEvent("Staff_Fire", staffRow.transform, "Staff_FireOpen", "Fire").gameObject;
        staffRow.Education = BtnEvent("Staff_Train", staffRow.transform, "Staff_EducationOpen", "Train").gameObject;
        // The hire button sits on the RecruitUI template. AlarmNumber 5 is the index of the
        // no-room text.
        BtnEvent("Staff_Hire", Prefab<UIObjectBar>("RecruitUI").transform, "Staff_Hiring", "Hire").AlarmNumber = 5;
        var project = Prefab<UIObjectBar>("ProjectUI");
        // MyStaff points at the template's own row. Unity's Instantiate remaps references inside
        // the cloned hierarchy, so each clone's button points at its own row.
        BtnEvent("Staff_Select", project.transform, "Game_TeamSelect", "Select").MyStaff = project;
        BtnEvent("Game_SpeedUp", Prefab<UIObjectTimeBar>("GameDeveloping").transform, "Admanager_Game_Complete", "Finish now");
        BtnEvent("Staff_SpeedUp", Prefab<UIObjectStaffEducationBar>("MyStaff").transform, "Admanager_Staff_Complete", "Finish now");
        Prefab<Animation_Star>("Star");
        var piece = Prefab<CelebrationInformation>("Celebration");
        // The confetti piece gets a 2D rigidbody and a sprite renderer.
        piece.rigidbody2D = Add<Rigidbody2D>(piece.gameObject);
        Add<SpriteRenderer>(piece.gameObject);
        // Five confetti colours.
        piece.Color.AddRange(new[] { new Color32(236, 94, 94, 255), new Color32(248, 196, 68, 255), new Color32(92, 190, 110, 255),
            new Color32(84, 150, 230, 255), new Color32(180, 110, 220, 255) });
        var pie = Prefab<PieGraph>("PieGraph");
        pie.FillAmount = Add<Image>(pie.gameObject);
    }

    // ---- helpers (make object, add component, text, image, button, input, slider, prefab, assets) ----

    public static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        // SetParent with worldPositionStays false keeps the local position, rotation and scale
        // instead of recomputing them for the parent. With no parent, the object stays at the
        // root.
        if (parent != null) go.transform.SetParent(parent, false);
        // Activity is set after parenting. An active object under an inactive parent is still
        // inactive in the hierarchy.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes the object with Obj, then registers the component through the overload below.
    /// </summary>
    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component { return Add<T>(Obj(name, parent, active)); }

    public static T Add<T>(GameObject go) where T : Component
    {
        T c = go.AddComponent<T>();
        // Registering here is what lets Find and FillPlaceholders see the component. A plain
        // AddComponent call skips this.
        made.Add(c);
        return c;
    }

    public static Text Label(string name, Transform parent, string text)
    {
        // Labels are always made active.
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Img(string name, Transform parent, Color32 color)
    {
        var i = Add<Image>(name, parent);
        i.color = color;
        return i;
    }

    // A button on go calling target.method (a persistent listener, as the editor stores it), with an optional label.
    public static Button Btn(GameObject go, UnityEngine.Object target, string method, string label = null)
    {
        var b = Add<Button>(go);
        // Stores the target and method name the way a saved scene stores them, not as a runtime
        // delegate.
        b.onClick.AddPersistentListener(target, method);
        // The label is a child named Text, which GetComponentInChildren in Build finds.
        if (label != null) Label("Text", go.transform, label);
        return b;
    }

    // A ButtonEvent on go, at rest in its original rotation (the shake returns to it).
    public static ButtonEvent AddEvent(GameObject go)
    {
        var e = Add<ButtonEvent>(go);
        // Identity is the rest rotation the shake returns to.
        e.originRotation = Quaternion.identity;
        return e;
    }

    // A button with its own ButtonEvent calling the handler; the caller sets the fields the handler reads.
    public static ButtonEvent BtnEvent(string name, Transform parent, string handler, string label = null)
    {
        // The button gets the requested name, so Find<Button>(name) locates it by that same name.
        var e = AddEvent(Obj(name, parent));
        // The ButtonEvent is both the listener's target and the holder of the fields the handler
        // reads.
        Btn(e.gameObject, e, handler, label);
        return e;
    }

    // A slider (0 to 1) with its own ButtonEvent whose handler runs on each change; ChangeAssetSlider is set.
    public static ButtonEvent SliderEvent(string name, Transform parent, string handler)
    {
        var s = Add<Slider>(name, parent);
        var e = AddEvent(s.gameObject);
        e.ChangeAssetSlider = s;
        // Each value change calls the handler on the slider's own ButtonEvent.
        s.onValueChanged.AddPersistentListener(e, handler);
        return e;
    }

    public static InputField Input(string name, Transform parent) { return Add<InputField>(name, parent); }

    static ViewportManager Viewport(string name, GameObject page, out Transform content)
    {
        var v = Add<ViewportManager>(name, page.transform);
        // Content is an active child of the viewport, and its transform is returned as the parent
        // for rows.
        content = Obj("Content", v.transform).transform;
        return v;
    }

    // An inactive prefab under "Prefabs", registered in the pool under its name (its ObjectName field too, if any).
    public static T Prefab<T>(string poolName) where T : Component
    {
        // The template is registered in made like any scene object, so FillPlaceholders also fills
        // its empty fields.
        var c = Add<T>(poolName, prefabs);
        // The pool entry's ItemName equals the template object's name.
        pool.Pools.Add(new ObjectPool.PoolItem { ItemName = poolName, Prefab = c.gameObject });
        // ObjectName is set only on types that declare a public field with that name, so pooled
        // objects carry their pool name; other types are left alone.
        FieldInfo f = typeof(T).GetField("ObjectName");
        if (f != null) f.SetValue(c, poolName);
        return c;
    }

    /// <summary>
    /// A bare Sprite that holds nothing but its name.
    /// </summary>
    public static Sprite NewSprite(string name) { return new Sprite { name = name }; }

    public static List<Sprite> Sprites(string prefix, int n)
    {
        var list = new List<Sprite>();
        // Names count from 0: Sprites("Logo", 3) gives Logo0, Logo1 and Logo2.
        for (int i = 0; i < n; i++) list.Add(NewSprite(prefix + i));
        return list;
    }

    public static TextAsset Table(string file)
    {
        // Tables are read from a Data folder under the application's base directory.
        string path = Path.Combine(AppContext.BaseDirectory, "Data", file);
        // A missing file yields an empty table instead of an exception. The asset name drops the
        // extension, so Review.csv becomes Review.
        return new TextAsset(File.Exists(path) ? File.ReadAllText(path) : "") { name = Path.GetFileNameWithoutExtension(file) };
    }

    static string[][] Rows(string text)
    {
        // Splits on newline, then trims a trailing carriage return, so CRLF and LF files give the
        // same cells. A final newline leaves a last row with one empty cell.
        string[] lines = text.Split('\n');
        var rows = new string[lines.Length][];
        for (int i = 0; i < lines.Length; i++) rows[i] = lines[i].TrimEnd('\r').Split(',');
        return rows;
    }

    // Cells of a row up to its last non-empty one.
    static int Cells(string[][] rows, int row)
    {
        // A row past the end of the table counts 0.
        if (row >= rows.Length) return 0;
        // Only trailing blank cells are dropped; blank cells before the last filled one still
        // count. For example, "a,,b,," counts 3.
        int n = rows[row].Length;
        while (n > 0 && rows[row][n - 1].Trim() == "") n--;
        return n;
    }

    public static T Find<T>(string name) where T : Component
    {
        // A linear search in creation order. When names repeat, as many labels named Text do, the
        // first one made wins. Returns null when nothing matches.
        foreach (Component c in made) if (c is T t && c.name == name) return t;
        return null;
    }

    // Gives every still-empty engine-typed reference of the game's scripts a blank stand-in: a GameObject named after
    // the field under its owner (GameObjects inactive, components active), a blank Sprite. Effects, ButtonEvents and
    // number animations that a script only pokes get one shared stand-in per field name.
    static void FillPlaceholders()
    {
        // Keyed by type name plus field name, so every empty field with the same type and name
        // gets the same object.
        var shared = new Dictionary<string, Component>();
        // Root for the shared objects; it carries the Placeholder marker too.
        Transform holder = Blank("Placeholders", null, true).transform;
        // Starts with every registered component. Shared objects made below are queued as well, so
        // their own empty fields get filled later in the walk.
        var queue = new Queue<Component>(made);
        // game is the assembly that holds ButtonEvent; engine is the one that holds GameObject.
        Assembly game = typeof(ButtonEvent).Assembly, engine = typeof(GameObject).Assembly;
        // Fields of only these four script types get shared objects. Empty fields of any other
        // game-script type stay null.
        Type[] sharedTypes = { typeof(EffectManager), typeof(ButtonEvent), typeof(Animation_Number), typeof(NatShareSharingButton) };
        while (queue.Count > 0)
        {
            Component c = queue.Dequeue();
            // Only the game's own scripts are scanned, so engine components such as Image are
            // skipped.
            if (c.GetType().Assembly != game) continue;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // Only public instance fields of an engine object type that are still null get
                // filled. The cast uses Unity's overloaded equality, so a destroyed object also
                // counts as empty.
                if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || (UnityEngine.Object)f.GetValue(c) != null) continue;
                if (f.Name == "ChangeAssetSlider") continue; // checked for null by the scripts: only the invest and ad sliders have one
                object value = null;
                // An empty GameObject field gets an inactive child of its owner, named after the
                // field.
                if (f.FieldType == typeof(GameObject)) value = Blank(f.Name, c.transform, false);
                else if (f.FieldType == typeof(Sprite)) value = NewSprite(f.Name);
                else if (f.FieldType.Assembly == engine && typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    // Engine component fields get an active child object. A Transform field takes
                    // that child's own transform, since every GameObject already has one; any
                    // other type is added to the child.
                    GameObject go = Blank(f.Name, c.transform, true);
                    value = f.FieldType == typeof(Transform) ? go.transform : go.AddComponent(f.FieldType);
                }
                else if (Array.IndexOf(sharedTypes, f.FieldType) >= 0)
                {
                    // Two fields with the same name but different types still get separate
                    // objects.
                    string key = f.FieldType.Name + "/" + f.Name;
                    if (!shared.TryGetValue(key, out Component s))
                    {
                        s = shared[key] = Blank(f.Name, holder, true).AddComponent(f.FieldType);
                        // Gives the same rest rotation that AddEvent gives.
                        if (s is ButtonEvent be) be.originRotation = Quaternion.identity;
                        // Queued so its own empty fields get filled too. Each key is created only
                        // once, so the walk ends even when a shared object's fields are of its own
                        // type.
                        queue.Enqueue(s);
                    }
                    value = s;
                }
                // value stays null for a field matching none of the cases above, and such a field
                // is left as it is.
                if (value != null) f.SetValue(c, value);
            }
        }
    }

    static GameObject Blank(string name, Transform owner, bool active)
    {
        // Obj plus the Placeholder marker. The object is not registered in made, so Find never
        // returns it.
        GameObject go = Obj(name, owner, active);
        go.AddComponent<Placeholder>();
        return go;
    }
}

// Marks an object made for a reference the scene leaves empty (missing art); its clones carry it too.
// `buttons` and `show` leave such objects out.
public class Placeholder : MonoBehaviour
{
}
