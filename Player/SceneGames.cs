using UnityEngine;
using UnityEngine.UI;

// Games: the new-project pages with their estimate, the development list, the game list with its ad
// campaign, the two rankings, and the prefabs of their rows.
public static partial class GameScene
{
    static void BuildGames()
    {
        var mm = Find<MenuManager>("MenuManager");
        var tm = Find<TranslateManager>("TranslateManager");
        GameInformation project = mm.GameOnDevelopement;
        NewProjectPoint estimate = mm.Estimating;
        ScreenSize screen = mm.Resolution_Current;

        // The tabs of this area, from the bottom menu (Menu_*) and inside the company panel (Tab_*).
        GamesTab(mm, 6, "NewProject", "New project");
        GamesTab(mm, 8, "Games", "Games");
        GamesTab(mm, 9, "Ranking", "Ranking");

        // New project: six pages (name, genre, then two slots for each role) turned by the arrows, the estimate
        // and the launch button.
        Transform page = screen.NewProject.transform;
        string[] pageNames = { "Name", "Genre", "Developers", "Designers", "ProductManagers", "Marketers" };
        for (int i = 0; i < pageNames.Length; i++) mm.GameDevelopement.Add(Obj("Page_" + pageNames[i], page, i == 0));
        BtnEvent("Game_PagePrev", page, "Game_DevelopementMove", "<").isRight = false;
        BtnEvent("Game_PageNext", page, "Game_DevelopementMove", ">").isRight = true;

        InputField nameInput = Input("Game_NameInput", mm.GameDevelopement[0].transform);
        ButtonEvent nameEvent = AddEvent(nameInput.gameObject);
        nameEvent.PlayerName = nameInput; nameEvent.GameOnDevelopement = project; nameEvent.Estimating = estimate;
        nameInput.onEndEdit.AddPersistentListener(nameEvent, "Game_ChangeName");

        Text genre = Label("Game_Genre", mm.GameDevelopement[1].transform, "");
        GameObject genres = Obj("GenrePicker", canvas, false);
        BtnEvent("Game_GenreOpen", mm.GameDevelopement[1].transform, "ButtonEvent_Open", "Genre").OpenUI = genres;
        string[] names = { "Action", "Adventure", "Arcade", "Board", "Card", "Casino", "Dice", "Educational", "Family",
            "Music", "Puzzle", "Racing", "Role Playing", "Simulation", "Sports", "Strategy", "Trivia", "Word" };
        foreach (string g in names)
        {
            // The 18 genres of CompanyInformation.Competitor_GameGenre; the genre is the button's own label, which
            // Game_ChangeGenre reads.
            ButtonEvent b = BtnEvent("Genre_" + g.Replace(" ", ""), genres.transform, "Game_ChangeGenre", g);
            b.Skill_Design = b.transform.GetChild(0).GetComponent<Text>(); b.Skill_Dev = genre; b.Close = genres;
            b.GameOnDevelopement = project; b.Estimating = estimate;
        }

        string[] slots = { "Dev1", "Dev2", "Designer1", "Designer2", "PM1", "PM2", "Marketer1", "Marketer2" };
        for (int i = 0; i < slots.Length; i++)
        {
            // An add button opens the staff picker; the chosen person's picture takes its place and takes the person
            // out again when touched.
            Transform rolePage = mm.GameDevelopement[2 + i / 2].transform;
            ButtonEvent add = BtnEvent("Game_Add" + slots[i], rolePage, "Game_TeamOpen", "+ " + slots[i]);
            add.WhichTeam = slots[i]; add.OpenUI = mm.ProjectViewportManager.gameObject;
            ButtonEvent staff = BtnEvent("Game_Staff" + slots[i], rolePage, "Game_TeamExclude");
            add.NewStaff = Add<Image>(staff.gameObject);
            add.NewStaffSkill = Label("Skill", staff.transform, "");
            staff.WhichTeam = slots[i]; staff.OpenUI = add.gameObject; staff.Close = staff.gameObject;
            staff.GameOnDevelopement = project; staff.Estimating = estimate;
            staff.gameObject.SetActive(false);
            mm.Setting_AddStaff.Add(add.gameObject); mm.Setting_NewStaff.Add(staff.gameObject);
        }
        StaffTexts(Find<UIObjectBar>("ProjectUI"));
        BtnEvent("Game_TeamCancel", mm.ProjectViewportManager.transform, "ButtonEvent_Close", "Cancel").OpenUI = mm.ProjectViewportManager.gameObject;

        estimate.GameName = nameInput; estimate.GameGenre = genre;
        estimate.Review = Label("Review", estimate.transform, ""); estimate.ARPU = Label("RevenuePerUser", estimate.transform, "");
        estimate.CPI = Label("CostPerInstall", estimate.transform, ""); estimate.DevelopingTime = Label("DevelopingTime", estimate.transform, "");

        ButtonEvent launch = BtnEvent("Game_Launch", page, "Game_Launch", "Launch");
        launch.GameOnDevelopement = project; launch.Estimating = estimate; launch.Close = mm.InformationTab_Company; launch.AlarmNumber = 10;

        // The development list's button (its idle look while nothing is in development, its running look while
        // something is) and the list's bars.
        ButtonEvent list = BtnEvent("Game_DevelopingList", canvas, "ButtonEvent_OnDevelopingOpenClose", "Development");
        mm.DevelopementList = Label("Idle", list.transform, "nothing in development").gameObject;
        mm.DevelopementActive = Label("Running", list.transform, "development running").gameObject;
        mm.DevelopementActive.SetActive(false);
        UIObjectTimeBar bar = Find<UIObjectTimeBar>("GameDeveloping");
        bar.GameName = Label("GameName", bar.transform, ""); bar.TimeLeft = Label("TimeLeft", bar.transform, "");
        bar.TimeBar = Add<Image>("TimeBar", bar.transform);

        // The game list, its rows with the ad-campaign button, and the campaign panel.
        mm.ActiveCheck_GameTab = screen.Game;
        GameObject campaign = Obj("AdCampaignPanel", canvas, false);
        mm.AdCampaign = campaign;
        tm.Game_RemainingBudget = Label("RemainingBudget", campaign.transform, "");
        tm.Game_AddBudget = Label("AddBudget", campaign.transform, "");
        Slider budget = SliderEvent("Ad_Slider", campaign.transform, "ButtonEvent_SetBudget").ChangeAssetSlider;
        BtnEvent("Ad_AddBudget", campaign.transform, "ButtonEvent_AddBudget", "Add budget").Close = campaign;
        mm.PauseAd = BtnEvent("Ad_Pause", campaign.transform, "ButtonEvent_StopAdCampaign", "Pause").gameObject;
        mm.ActiveAd = BtnEvent("Ad_Resume", campaign.transform, "ButtonEvent_ActiveAdCampaign", "Resume").gameObject;
        BtnEvent("Ad_Close", campaign.transform, "ButtonEvent_Close", "Close").OpenUI = campaign;

        UIObjectGameBar row = GamesRow("GameUI");
        // Opening resets the slider; the button it then turns off (ButtonInteracitve) is left to a blank.
        ButtonEvent open = BtnEvent("Game_AdCampaign", row.transform, "ButtonEvent_OpenAdCampaign", "Ad campaign");
        open.ChangeAssetSlider = budget;
        row.AdCampaign = open.gameObject;

        // The rankings.
        BtnEvent("Rank_Download", screen.Rank.transform, "Rank_Download", "Downloads");
        BtnEvent("Rank_Revenue", screen.Rank.transform, "Rank_Revenue", "Revenue");
        GamesRow("RankUI");

        // The review card's stars, title, line, half star and viewer picture.
        Animation_Reviewer card = Find<Animation_Reviewer>("Reviewer");
        foreach (GameObject star in card.Rating) Label("Text", star.transform, "*");
        card.GameTitle = Label("GameTitle", card.transform, ""); card.Review = Label("Review", card.transform, "");
        card.HalfRating = Label("HalfStar", card.transform, "half a star").gameObject;
        card.HalfRating.SetActive(false);
        card.SubscriberImage = Add<Image>("Viewer", card.transform);
    }

    static void GamesTab(MenuManager mm, int number, string name, string label)
    {
        BtnEvent("Menu_" + name, mm.BottomPanel.transform, "ButtonEvent_CompanyInformationUI", label).CompanyInformation_Number = number;
        Tab(mm, number, name, label);
    }

    // A tab of the company panel, "Tab_<name>", opening its page number.
    static void Tab(MenuManager mm, int number, string name, string label)
    {
        BtnEvent("Tab_" + name, mm.InformationTab_Company.transform, "ButtonEvent_CompanyInformationUI_Inside", label).CompanyInformation_Number = number;
    }

    static UIObjectGameBar GamesRow(string poolName)
    {
        UIObjectGameBar row = Prefab<UIObjectGameBar>(poolName);
        row.Rank = Label("Rank", row.transform, ""); row.GameName = Label("GameName", row.transform, "");
        row.CompanyName = Label("Company", row.transform, ""); row.Genre = Label("Genre", row.transform, "");
        row.Review = Label("Review", row.transform, ""); row.Download = Label("Downloads", row.transform, "");
        row.Revenue = Label("Revenue", row.transform, ""); row.ActiveUser = Label("Users", row.transform, "");
        row.Bar = Add<Image>("Bar", row.transform);
        return row;
    }
}
