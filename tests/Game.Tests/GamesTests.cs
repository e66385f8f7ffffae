/*
 * Plays a game from project to release with hand-built staff whose skills are known, so the
 * review, ARPU and install cost can be checked as worked numbers. RunningCompany founds a company
 * past the tutorial and adds three people straight from the object pool. ReleasedGame builds on
 * that setup, launching Rocket and finishing it with a no-ads speed-up. The tests follow the
 * release's downloads, users, fans and reviewers; the five-second ad-campaign rounds with pause
 * and resume; background time caught up after a reload; staff freed by a restart or bankruptcy;
 * and the download and revenue rankings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A new project, its development and release, ad campaigns and the rankings, played through the Player's
// typed commands.
public class GamesTests : GameTest
{
    /// <summary>
    /// The project being set up on the new-project pages, read between steps; after a launch it is
    /// emptied for the next project.
    /// </summary>
    static GameInformation Project { get { return MenuManager.Instance.GameOnDevelopement; } }

    // A founded company past the tutorial, its first building done, with the founder Alice (dev 25, design 10,
    // product management 15, marketing 20) and three people put in directly.
    void RunningCompany()
    {
        Founded();
        FinishBuilding();
        Staff("Bob", 40, 30, 20, 10);
        Staff("Cleo", 10, 40, 30, 20);
        Staff("Dan", 20, 10, 40, 30);
        Assert.Equal(4, Company.CompanyStaff.Count);
    }

    /// <summary>
    /// Adds a person without the hiring screen. A pooled Staff card is parented to the company
    /// while keeping its local layout (worldPositionStays false), given its name and skills, listed
    /// in CompanyStaff and activated.
    /// </summary>
    static void Staff(string name, float dev, float design, float pm, float marketing)
    {
        GameObject card = ObjectPool.Instance.PopFromPool("Staff");
        card.transform.SetParent(Company.transform, false);
        StaffInformation person = card.GetComponent<StaffInformation>();
        person.StaffName = name;
        person.Skill_Dev = dev; person.Skill_Design = design; person.Skill_ProductManagement = pm; person.Skill_Marketing = marketing;
        person.isWorking = false; // a card back from the pool starts free, as a drawn candidate does
        Company.CompanyStaff.Add(person);
        card.SetActive(true);
    }

    /// <summary>
    /// Single throws if nobody, or more than one person, has the name, so a missing or duplicated
    /// hire fails the test.
    /// </summary>
    static StaffInformation Person(string name) { return Company.CompanyStaff.Single(s => s.StaffName == name); }

    /// <summary>
    /// Launches Rocket with Bob, Cleo and Dan, and as a no-ads player speeds up its development so
    /// it is released within the 2.5 s wait.
    /// </summary>
    GameInformation ReleasedGame()
    {
        RunningCompany();
        NewProject("Rocket", "Bob", "Cleo", "Dan");
        Do("click Game_Launch");
        GameInformation game = Company.CompanyGame.Single();
        IAPManager.Instance.isNoAdUser = true;
        Do("click Game_DevelopingList", "click Game_SpeedUp", "wait 2.5", "click Game_DevelopingList");
        Assert.Contains(game, GroupManager.Instance.RankGame);
        return game;
    }

    [Fact]
    public void ANewProjectNeedsANameAGenreAndEveryRoleAndThenEntersDevelopment()
    {
        RunningCompany();
        Do("click Top_Profile", "click Tab_NewProject", "type Game_NameInput Rocket Run");
        Assert.Equal("Rocket Run", Project.GameName);
        Do("click Game_PageNext", "click Game_GenreOpen", "click Genre_RolePlaying");
        Assert.Equal("Role Playing", Project.GameGenre);
        // Role Playing takes 480 s to develop, shown as 00:08:00.
        Assert.Equal(480f, Project.TimeToDevelpement);
        Assert.Contains("00:08:00", Do("show Estimate"));

        // Developers make the review: Bob's 40 and Alice's 25 give a point of 13 of 25, 2.6 stars.
        Do("click Game_PageNext", "click Game_AddDev1");
        // All four people, the founder included, are offered for the slot.
        Assert.Equal(4, MenuManager.Instance.ProjectViewportManager.UIObject.Count);
        Do("click Bob/Staff_Select");
        Assert.Same(Person("Bob"), Project.Dev1);
        Assert.True(Person("Bob").isWorking);
        // Bob alone: 40 / 5 gives a point of 8, and 8 / 25 × 5 gives 1.6 stars.
        Assert.Equal(1.6f, Project.Review, 3);
        Do("click Game_AddDev2", "click Alice/Staff_Select");
        Assert.Equal(2.6f, Project.Review, 3);
        Assert.Contains("\"2.6\"", Do("show Estimate"));

        // Touching a person takes them out again.
        Do("click Game_StaffDev2");
        Assert.Null(Project.Dev2);
        Assert.False(Person("Alice").isWorking);
        Assert.Equal(1.6f, Project.Review, 3);

        // A designer's point under 1 saves nothing: an install costs 25 at the most.
        Person("Cleo").Skill_Design = 4;
        Do("click Game_PageNext", "click Game_AddDesigner1", "click Cleo/Staff_Select");
        // Cleo's design of 4 gives a point of 0.8.
        Assert.Equal(25f, Project.CPI_Design);
        Do("click Game_PageNext", "click Game_AddPM1", "click Dan/Staff_Select");
        // Launching without a marketer shows alarm 10 and adds no game.
        Do("click Game_Launch");
        Assert.Contains("someone for every role", Do("show Alarm"));
        Assert.Empty(Company.CompanyGame);

        Do("click Alarm10_Close", "click Game_PageNext", "click Game_AddMarketer1", "click Staff_Select");
        // Read before the launch to check that the launched game copies them.
        float review = Project.Review, arpu = Project.ARPU, cpi = Project.CPI_Design - Project.CPI_Marketer;
        Assert.Equal(3.2f, arpu, 3); // Dan's 40: point 8, 8 / 25 * 10
        Do("click Game_Launch");
        GameInformation game = GroupManager.Instance.OnDeveloping.Single();
        Assert.Equal("Rocket Run", game.GameName);
        Assert.Equal("Role Playing", game.GameGenre);
        Assert.Equal(review, game.Review);
        Assert.Equal(review / 8, game.Retention); // as a competitor's game of the same review keeps its users
        Assert.Equal(arpu, game.ARPU);
        Assert.Equal(cpi, game.CPI_Design - game.CPI_Marketer);
        Assert.Equal(480f, game.TimeToDevelpement_Setting);
        Assert.True(game.isOnDevelopement);
        var team = new[] { Person("Bob"), Person("Cleo"), Person("Dan"), Person("Alice") };
        Assert.Equal(team, new[] { game.Dev1, game.Designer1, game.PM1, game.Marketer1 });
        // The whole team stays busy while the game is in development.
        Assert.All(team, s => Assert.True(s.isWorking));

        // The project is cleared to empty, so the next launch asks for a name and a genre again.
        Assert.Equal("", Project.GameName);
        Assert.Equal("", Project.GameGenre);
        Do("click Top_Profile", "click Tab_NewProject");
        Assert.DoesNotContain("Rocket", Do("show NewProject"));
        Do("click Game_Launch");
        Assert.Contains("someone for every role", Do("show Alarm"));
        Assert.Single(Company.CompanyGame);
    }

    [Fact]
    public void AReleasedGameIsDownloadedByFansEarnsLosesUsersAndIsReviewed()
    {
        RunningCompany();
        Company.TheNumber_Fan = 100000; // fans won by earlier games
        NewProject("Rocket", "Bob", "Cleo", "Dan");
        Do("click Game_Launch", "click Game_DevelopingList", "click Top_Profile", "click Game_DevelopingList"); // a menu click closes the list
        Assert.Single(MenuManager.Instance.OnDevelopingManager.GameDeveloping);
        GameInformation game = Company.CompanyGame.Single();
        Assert.Contains("development running", Do("show Game_DevelopingList"));
        float left = game.TimeToDevelpement;
        // Puzzle takes 240 s and a moment has passed since the launch, so the list shows the time
        // rounded down to 00:03:59.
        Assert.InRange(left, 238f, 240f);
        Assert.Contains("TimeLeft \"00:03:59\"", Do("show OnDevelopingList"));
        Do("wait 10");
        // Ten seconds later, give or take a tick, both the time left and its text have dropped by
        // ten.
        Assert.InRange(game.TimeToDevelpement, left - 11, left - 9);
        Assert.Contains("TimeLeft \"00:03:49\"", Do("show OnDevelopingList"));

        // Finishing now, as a no-ads player does: the game is released at the next tick.
        IAPManager.Instance.isNoAdUser = true;
        float cash = Company.CompanyCash;
        Do("click Game_SpeedUp", "wait 2.5");
        Assert.False(game.isOnDevelopement);
        Assert.Empty(GroupManager.Instance.OnDeveloping);
        Assert.Contains(game, GroupManager.Instance.RankGame);
        // Release frees the whole team, and the fans bring the first downloads at once.
        Assert.All(Company.CompanyStaff, s => Assert.False(s.isWorking));
        Assert.Contains("nothing in development", Do("show Game_DevelopingList"));
        Assert.True(game.Download > 0);
        // Revenue is downloads times ARPU, to within 0.1 %.
        Assert.InRange(game.Revenue, game.Download * game.ARPU * 0.999f, game.Download * game.ARPU * 1.001f);
        Assert.True(Company.CompanyCash > cash);
        string users = Do("click Top_Profile", "click Tab_Users", "show Pages");
        // The users and value pages show the company's counters with thousands separators.
        Assert.Contains(string.Format("Fans \"{0:#,##0}\"", Company.TheNumber_Fan), users);
        Assert.Contains(string.Format("ActiveUsers \"{0:#,##0}\"", Company.TheNumber_ActiveUser), users);
        string value = Do("click Tab_Value", "show Pages");
        Assert.Contains(string.Format("CompanyValue \"{0:#,##0} fab\"", Company.CompanyValue), value);

        // Users leave by the game's retention; a hundred or more leaving at once brings a reviewer card.
        string card = "";
        // Waits one second at a time, for at most 60, until the reviewer card appears, then keeps
        // its text.
        for (int i = 0; i < 60 && card == ""; i++)
        {
            Do("wait 1");
            if (MenuManager.Instance.isReviewing) card = Do("show Reviewers");
        }
        Assert.Contains("\"Rocket\"", card);
        // The card lights one star per whole point of the review; the int cast drops the fraction,
        // so 2.6 gives 2.
        Assert.Equal((int)game.Review, MenuManager.Instance.Reviewer[0].Rating.Count(s => s.activeSelf));
        Assert.True(game.TheNumber_ActiveUser < game.Download);

        // The fans come in until none is left.
        Do("wait 60");
        // OutofFan, the fans still to come, has reached 0, and the fan flow has stopped.
        Assert.Equal(0, game.OutofFan);
        Assert.False(game.isActiveFan);
    }

    [Fact]
    public void AnAdCampaignBuysInstallsEveryFiveSecondsAndCanBePausedAndResumed()
    {
        GameInformation game = ReleasedGame();
        // Earned meanwhile; a budget this large makes a first tick that spends it all (fewer than 10 installs rolled)
        // all but impossible.
        Company.CompanyCash = 10000000;
        // 0.3 of the 10,000,000 cash makes a budget of about 3,000,000; the range allows for costs
        // taken meanwhile.
        Do("click Top_Profile", "click Tab_Games", "click Game_AdCampaign", "slide Ad_Slider 0.3");
        float budget = MenuManager.Instance.HowMuchBudget;
        Assert.InRange(budget, 2999000, 3000000);
        Assert.Contains(string.Format("\"{0:#,##0} fab\"", budget), Do("show AdCampaignPanel"));
        int download = game.Download;
        // Starting the campaign runs a first round at once: downloads rise, part of the budget is
        // spent, and TotalCost records the amount spent.
        Do("click Ad_AddBudget");
        Assert.True(game.isOnAdCampaign);
        Assert.True(game.Download > download);
        Assert.InRange(game.AdBudget, 1, budget - 1);
        Assert.InRange(game.TotalCost, (budget - game.AdBudget) * 0.999f, (budget - game.AdBudget) * 1.001f);

        budget = game.AdBudget;
        download = game.Download;
        // Five seconds later a second round has spent more.
        Do("wait 5");
        Assert.True(game.AdBudget < budget);
        Assert.True(game.Download > download);

        // Paused and resumed within a round: one campaign loop goes on, a round every 5 s.
        Do("wait 2", "click Game_AdCampaign", "click Ad_Pause", "click Game_AdCampaign", "click Ad_Resume");
        // Counts the seconds in which the budget fell; two loops running at once would give two.
        int rounds = 0;
        for (int i = 0; i < 7; i++)
        {
            budget = game.AdBudget;
            Do("wait 1");
            if (game.AdBudget < budget) rounds++;
        }
        Assert.Equal(1, rounds);

        // A paused campaign stops within one round and spends nothing over the next ten seconds.
        Do("click Game_AdCampaign", "click Ad_Pause", "wait 6");
        Assert.False(game.isOnAdCampaign);
        budget = game.AdBudget;
        Do("wait 10");
        Assert.Equal(budget, game.AdBudget);

        // Resumed with its last 100 fab (spending a whole budget takes some 60 ticks): fewer than 10 installs a tick
        // spend the rest.
        game.AdBudget = 100;
        // Resuming runs a round at once, leaving 0 to 99 of the 100; within eleven seconds the
        // rest is spent and the campaign ends.
        Do("click Game_AdCampaign", "click Ad_Resume");
        Assert.True(game.isOnAdCampaign);
        Assert.InRange(game.AdBudget, 0, 99);
        Do("wait 11");
        Assert.Equal(0f, game.AdBudget);
        Assert.False(game.isOnAdCampaign);
    }

    [Fact]
    public void ResumeAfterAReloadTakesTheTimeAwayOnceAndPaysTheRunningFreeReview()
    {
        GameInformation released = ReleasedGame();
        // So short a countdown brings the free-review offer up almost at once.
        AdManager.Instance.FreeReviewAdTime = 0.1f;
        Do("wait 11", "click FreeReview_Request"); // once a video has loaded
        Assert.True(released.isInfluenceMarketing);
        NewProject("Comet", "Bob", "Cleo", "Dan");
        Do("click Game_Launch");
        // Saved with one game released under free review and another in development, then loaded.
        Restart();

        GameInformation developing = Company.CompanyGame.Single(g => g.isOnDevelopement);
        GameInformation reviewed = Company.CompanyGame.Single(g => g.GameName == "Rocket");
        float left = developing.TimeToDevelpement;
        int downloads = reviewed.Download;
        Do("pause");
        PlayerPrefs.SetInt("BeforeQuitDate", PlayerPrefs.GetInt("BeforeQuitDate") - 10); // 10 s in the background
        Do("resume");
        // The ten background seconds come off the development once, giving 10 to 12 s less;
        // counting them twice would take about 20.
        Assert.InRange(developing.TimeToDevelpement, left - 12, left - 10);
        Assert.True(reviewed.Download > downloads);
        // The pause-loading overlay is up after the resume.
        Assert.True(DataManager.Instance.PauseLoading.activeSelf);
    }

    [Fact]
    public void PeoplePutIntoAProjectThatWasNotLaunchedAreFreeAfterARestart()
    {
        RunningCompany();
        Do("click Top_Profile", "click Tab_NewProject", "type Game_NameInput Rocket", "click Game_PageNext", "click Game_GenreOpen", "click Genre_Puzzle",
            "click Game_PageNext", "click Game_AddDev1", "click Bob/Staff_Select");
        Assert.True(Person("Bob").isWorking);
        Restart();
        // After the restart Bob is free and listed again for the developer slot.
        Assert.False(Person("Bob").isWorking);
        Assert.Contains("Bob/Staff_Select", Do("click Top_Profile", "click Tab_NewProject", "click Game_PageNext", "click Game_PageNext", "click Game_AddDev1",
            "buttons Staff_Select"));
    }

    [Fact]
    public void AfterABankruptcyTheFounderWorksAgainAndTheNextGameLoadsWithItsOwnTeam()
    {
        RunningCompany();
        Staff("Eve", 30, 30, 30, 30);
        Do("click Top_Profile", "click Tab_NewProject", "type Game_NameInput Rocket", "click Game_PageNext", "click Game_GenreOpen", "click Genre_Puzzle",
            "click Game_PageNext", "click Game_AddDev1", "click Bob/Staff_Select", "click Game_AddDev2", "click Eve/Staff_Select");
        Do("click Game_PageNext", "click Game_AddDesigner1", "click Cleo/Staff_Select", "click Game_PageNext", "click Game_AddPM1", "click Dan/Staff_Select",
            "click Game_PageNext", "click Game_AddMarketer1", "click Staff_Select", "click Game_Launch");
        Restart(); // saved with Eve, the fifth person, as the second developer of game 0

        // Cash below zero, then alarm 11 and the 100-second countdown, restart the company. This
        // removes its games and frees the founder.
        Company.CompanyCash = -100;
        Do("wait 6", "click Alarm11_Close", "wait 100");
        Assert.Empty(Company.CompanyGame);
        Assert.False(Person("Alice").isWorking);
        // The restarted company's first building is finished before the new people are added.
        FinishBuilding();
        Staff("Fay", 40, 30, 20, 10);
        Staff("Gus", 10, 40, 30, 20);
        Staff("Hal", 20, 10, 40, 30);
        NewProject("Comet", "Fay", "Gus", "Hal");
        Do("click Game_Launch");
        Restart();
        Assert.True(DataManager.Instance.DataLoadFinished);
        // Game 0's second developer slot loads empty: the new game had none, and Eve from the save
        // before the bankruptcy is not picked up.
        Assert.Null(Company.CompanyGame.Single().Dev2);
    }

    [Fact]
    public void RankingsListEveryReleasedGameInOrderAndTheGameTabListsThePlayersGames()
    {
        GameInformation mine = ReleasedGame();
        // The competitors build their first building and release their first game sooner than they would.
        foreach (PlayerInformation rival in GroupManager.Instance.Competitor) rival.MyCompany.NextBuilding_ConstrucTime = 0.01f;
        Do("wait 2");
        foreach (PlayerInformation rival in GroupManager.Instance.Competitor) rival.MyCompany.CompanyGame.Single().TimeToDevelpement = 1;
        Do("wait 7");
        // Nine released games in all, the player's Rocket among them.
        Assert.Equal(9, GroupManager.Instance.RankGame.Count);

        Do("click Top_Profile", "click Tab_Ranking");
        List<UIObjectGameBar> rows = MenuManager.Instance.Rank_DownloadViewportManager.GameBar;
        Assert.Equal(GroupManager.Instance.RankGame.Count, rows.Count);
        Assert.True(new HashSet<GameInformation>(rows.Select(r => r.Game)).SetEquals(GroupManager.Instance.RankGame));
        // Download texts carry thousands separators, which are removed before parsing; the rows
        // must come in descending order.
        List<int> downloads = rows.Select(r => int.Parse(r.Download.text.Replace(",", ""))).ToList();
        Assert.Equal(downloads.OrderByDescending(d => d), downloads);
        Assert.Equal("1", rows[0].Rank.text);
        // The top row is ranked 1, and its bar is full.
        Assert.Equal(1f, rows[0].Bar.fillAmount);

        // The revenue tab hides the download list. Its rows, parsed without separators or the fab
        // suffix, are also in descending order.
        Do("click Rank_Revenue");
        Assert.False(MenuManager.Instance.Rank_DownloadViewportManager.gameObject.activeSelf);
        rows = MenuManager.Instance.Rank_RevenueViewportManager.GameBar;
        Assert.Equal(GroupManager.Instance.RankGame.Count, rows.Count);
        List<int> revenues = rows.Select(r => int.Parse(r.Revenue.text.Replace(",", "").Replace(" fab", ""))).ToList();
        Assert.Equal(revenues.OrderByDescending(r => r), revenues);

        Do("click Tab_Games");
        // The games tab lists only the player's own game, which has its ad-campaign button.
        UIObjectGameBar row = MenuManager.Instance.GameViewportManager.GameBar.Single();
        Assert.Same(mine, row.Game);
        Assert.Contains("\"Rocket\"", Do("show GameList"));
        Assert.Contains("Game_AdCampaign", Do("buttons Ad"));
    }
}
